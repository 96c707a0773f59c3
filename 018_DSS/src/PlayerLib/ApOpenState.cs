namespace DSS.PlayerLib
{
	/// <summary>
	/// Open state of an audio engine control: the spelling Opend is the engine's.
	/// </summary>
	internal enum ApOpenState : uint
	{
		NotOpen,
		Opening,
		Opend,
		Encrypt,
	}
}
