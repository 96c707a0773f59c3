// Stand-in for the Windows SDK's module handle type (struct HINSTANCE__ { int unused; }), which
// 022's NotesAPIPointer keeps a pointer of for the loaded Notes library.
internal struct HINSTANCE__
{
    public int unused;
}
