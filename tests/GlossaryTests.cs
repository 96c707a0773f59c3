/*
 * Checks the glossaries that map numeric ids to localized text, the image and icon accessors, and
 * the font chosen for the loaded language. It also scans every built program, plug-in and the
 * Library to prove that each id read as a constant has an ENU line. The scan decodes the IL of
 * every method and constructor into per-instruction records of constant, pops, pushes and callee.
 * It finds calls to static Get methods of types named Glossary and walks back over stack effects
 * to the instruction that pushed the first argument. Each read is paired with the folder and .loc
 * name it resolves to, each .loc file is parsed once, and all gaps are reported in one assertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 007/016 glossaries, 031's DSS.GUIResourceLib (also named SOLLATRA.GUIResourceLib) and
    /// Minoza.Audio.Resource.GUIResource, and 045's Utility, over the language data shipped in bin/i18n.
    /// The glossary is static, so these run in one collection.
    /// </summary>
    [Collection("Glossary")]
    public class GlossaryTests
    {
        /// <summary>
        /// Initialize loads ENU app data before any lookup; the static glossary keeps whatever the
        /// last Initialize in the collection loaded, so each test sets the language it depends on.
        /// </summary>
        [Fact]
        public void EnuGlossaryGivesTheTextOfAnId()
        {
            Assert.Equal(DSS.GUIResourceLib.Glossary.GlossaryResult.Success, DSS.GUIResourceLib.Glossary.Initialize("app", "ENU"));
            Assert.Equal("Folder A", DSS.GUIResourceLib.Glossary.GetString(1035));
            Assert.Equal("Language", DSS.GUIResourceLib.Glossary.GetString(DSS.GUIResourceLib.Glossary.ID.Language));
            // The language is read back through the other name, so this passes only if both names
            // see the language set just above.
            Assert.Equal("ENU", SOLLATRA.GUIResourceLib.Glossary.NowLnag);
        }

        [Fact]
        public void LanguageWithoutDataFallsBackToEnu()
        {
            // FRA has no data: Initialize reports AddLangNotFound, yet lookups still answer, and
            // GetInitLanguage reports ENU.
            Assert.Equal(Minoza.Audio.Resource.GUIResource.Glossary.GlossaryResult.AddLangNotFound,
                Minoza.Audio.Resource.GUIResource.Glossary.Initialize("app", "FRA"));
            Assert.Equal("Cancel", Minoza.Audio.Resource.GUIResource.Glossary.GetString(1002));
            Assert.Equal("ENU", Minoza.Audio.Resource.GUIResource.Glossary.GetInitLanguage());

            // The launcher glossary lives on its instance; an unsupported language (JPN) still
            // gives Success while falling back to ENU text.
            var launcher = new GlossaryLibForLauncher.VelvodorDataKeep();
            Assert.Equal(GlossaryLibForLauncher.VelvodorDataKeep.GlossaryResult.Success, launcher.VelvodorCreateGlossInstance("JPN"));
            Assert.Equal("ENU", launcher.GetInitLanguage());
            Assert.Equal("Installation Guide", launcher.GetDataString(20001));
        }

        [Fact]
        public void LauncherKeepsEachLanguageItOffers()
        {
            // The Launcher's language box offers these (021 LanguageDictionary); the chosen one picks
            // the guide's folder and the installers' /l option through GetInitLanguage.
            foreach (string lang in new[] { "DEU", "FRA", "ESP", "RUS", "SVE", "CSY" })
            {
                // A new instance for each language, so nothing carries over from the previous
                // pass.
                var launcher = new GlossaryLibForLauncher.VelvodorDataKeep();
                Assert.Equal(GlossaryLibForLauncher.VelvodorDataKeep.GlossaryResult.Success, launcher.VelvodorCreateGlossInstance(lang));
                Assert.Equal(lang, launcher.GetInitLanguage());
            }
            // One translated string proves the German data is really loaded, not just the language
            // code recorded.
            var german = new GlossaryLibForLauncher.VelvodorDataKeep();
            german.VelvodorCreateGlossInstance("DEU");
            Assert.Equal("Installationsanleitung", german.GetDataString(20001));
        }

        [Fact]
        public void LanguagesAreListedFromTheirProfiles()
        {
            DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
            var languages = DSS.GUIResourceLib.Glossary.GetLanguageList();
            // The list must be exactly one entry, shown here as ID:Name.
            Assert.Equal(new[] { "ENU:English" }, languages.Select(l => l.ID + ":" + l.Name).ToArray());
        }

        [Fact]
        public void EachAccessorGivesImagesAndIconsByName()
        {
            // The _22 image must be 22 pixels wide, and an unknown name must give null rather than
            // throw.
            Assert.Equal(22, DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DisabledFolder_22").Width);
            Assert.NotNull(SOLLATRA.GUIResourceLib.Accessor.GetIcon("TrashBox"));
            Assert.NotNull(SOLLATRA.GUIResourceLib.Accessor.GetIcon("Volume_Off"));
            Assert.Null(DSS.GUIResourceLib.Accessor.GetImage("NoSuchImage"));
            Assert.NotNull(Minoza.Audio.Resource.GUIResource.Accessor.GetImage("DM_TM_Icon_AudioClass_22"));
            Assert.NotNull(Minoza.Audio.Resource.GUIResource.Accessor.GetIcon("WCS"));
        }

        [Fact]
        public void FontFollowsTheLoadedLanguage()
        {
            // Utility is internal to Library.
            var getFont = Type.GetType("SOLLATRA.CommonGUILib.Utility, Library").GetMethod("GetFont");
            // A temporary JPN folder with a one-line fonttest.loc beside the test binaries lets
            // Initialize find data for that language; finally deletes it so it does not outlive
            // the test.
            string jpn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "i18n", "JPN");
            Directory.CreateDirectory(jpn);
            File.WriteAllText(Path.Combine(jpn, "fonttest.loc"), "1\tx\n");
            try
            {
                DSS.GUIResourceLib.Glossary.Initialize("fonttest", "JPN");
                // GetFont is static and takes no parameters, hence Invoke(null, null); its answer
                // must change with the language loaded last.
                Assert.Equal("MS UI Gothic", getFont.Invoke(null, null));
                // Reloading ENU app data also leaves the shared glossary as the other tests in the
                // collection expect.
                DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
                Assert.Equal("Arial", getFont.Invoke(null, null));
            }
            finally
            {
                Directory.Delete(jpn, true);
            }
        }
        /// <summary>
        /// Every id that the built programs, the Library and the plug-ins pass to a glossary's getter
        /// as a literal (a constant or an enum value is one in the compiled code) has an ENU line in
        /// the .loc file that reader loads: GlossaryID for the File Downloader's own glossary, updmgr
        /// in the update manager, app elsewhere; each in the i18n folder beside the program (007), bin's
        /// or that of a program's own folder (bin/&lt;Program&gt;/&lt;Program&gt;.exe). A library's ids are read
        /// from bin's, and from a program folder's whose program reads through the same glossary.
        /// </summary>
        [Fact]
        public void EveryIdTheCodeReadsHasAnEnuLine()
        {
            // bin lies two folders above the test output folder; the keys in the failure message
            // are paths relative to it.
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin"));
            // Maps each .loc path to the ids it defines; it is filled lazily, so a file is read
            // once however many reads point at it.
            var lines = new Dictionary<string, HashSet<int>>();
            // Sorted, so the failure lists gaps in a stable order; each key "path id" collects the
            // methods that read it.
            var missing = new SortedDictionary<string, SortedSet<string>>();
            // Programs are the .exe files directly in bin plus any bin/X/X.exe; a subfolder
            // without a same-named exe contributes nothing.
            var programs = Directory.GetFiles(bin, "*.exe").Concat(Directory.GetDirectories(bin)
                .Select(folder => Path.Combine(folder, Path.GetFileName(folder) + ".exe")).Where(File.Exists));
            // Each read with the folder it is read from and the name of its .loc file.
            var reads = new List<Tuple<string, string, Tuple<Type, int, string>>>();
            // Programs come first and Library.dll last, so when a library read is handled, every
            // program folder that read through the same glossary type is already in reads.
            foreach (string file in programs.Concat(Directory.GetFiles(Path.Combine(bin, "plugins"), "*.dll")).Concat(new[] { Path.Combine(bin, "Library.dll") }))
            {
                Assembly assembly = Assembly.LoadFrom(file);
                bool program = file.EndsWith(".exe");
                foreach (var read in GlossaryReads(assembly).ToList())
                {
                    // The .loc name follows the reader: types in the File Downloader namespace use
                    // GlossaryID, the UpdateManager assembly uses updmgr, and everything else uses
                    // app.
                    string loc = read.Item1.Namespace == "DSS.App.FileDownloader" ? "GlossaryID" : assembly.GetName().Name == "UpdateManager" ? "updmgr" : "app";
                    // A program's read resolves only in its own folder; a library or plug-in read
                    // resolves in bin and in each folder where a program already read through the
                    // same glossary type.
                    var folders = program ? new[] { Path.GetDirectoryName(file) }
                        : reads.Where(r => r.Item3.Item1 == read.Item1).Select(r => r.Item1).Concat(new[] { bin }).Distinct().ToArray();
                    reads.AddRange(folders.Select(folder => Tuple.Create(folder, loc, read)));
                }
            }
            foreach (var read in reads)
            {
                string loc = Path.Combine(read.Item1, "i18n", "ENU", read.Item2 + ".loc");
                if (!lines.ContainsKey(loc))
                {
                    // Keeps the text before the first tab only when it is all digits; the Length
                    // check is needed because All is true for an empty string. "1035\tFolder A"
                    // yields 1035, and any other line is skipped.
                    lines[loc] = new HashSet<int>(File.ReadAllLines(loc)
                        .Select(l => l.Split('\t')[0]).Where(id => id.All(char.IsDigit) && id.Length > 0).Select(int.Parse));
                }
                if (!lines[loc].Contains(read.Item3.Item2))
                {
                    // Drops the bin prefix and its separator, so the key is the relative .loc path
                    // followed by the id.
                    string key = loc.Substring(bin.Length + 1) + " " + read.Item3.Item2;
                    if (!missing.ContainsKey(key))
                    {
                        missing[key] = new SortedSet<string>();
                    }
                    missing[key].Add(read.Item3.Item3);
                }
            }
            // One message lists every gap as relative path, id, and the methods that read it.
            Assert.True(missing.Count == 0, missing.Count + " ids without an ENU line:\n" + string.Join("\n", missing.Select(m => m.Key + " " + string.Join(", ", m.Value))));
        }

        /// <summary>
        /// Keys each OpCode by its 16-bit Value, taken from the public static fields of OpCodes;
        /// one-byte opcodes keep their byte, and two-byte ones carry 0xFE in the high byte.
        /// </summary>
        static readonly Dictionary<short, OpCode> OpCodesByValue = typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => o.Value);

        /// <summary>
        /// The glossary reads of an assembly's methods: the glossary type, the id and the method. The id
        /// is the int constant loaded for the getter's first argument (found by walking back over the
        /// instructions that push the later arguments); a getter whose id is not a constant is skipped.
        /// </summary>
        static IEnumerable<Tuple<Type, int, string>> GlossaryReads(Assembly assembly)
        {
            Type[] types;
            // Types that fail to load come back as nulls in the exception's array; the rest are
            // still scanned.
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            // DeclaredOnly ties each method to the type declaring it, so inherited methods are not
            // scanned again under every subclass.
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            foreach (var type in types)
            {
                foreach (MethodBase method in type.GetMethods(all).Cast<MethodBase>().Concat(type.GetConstructors(all)))
                {
                    byte[] il = null;
                    // Abstract and extern methods have no body; any failure reading IL skips the
                    // method.
                    try { il = method.GetMethodBody()?.GetILAsByteArray(); }
                    catch (Exception) { }
                    if (il == null)
                    {
                        continue;
                    }
                    // Each instruction: its constant (ldc.i4), the values it pops and pushes, and the method it calls.
                    var code = new List<Tuple<int?, int, int, MethodBase>>();
                    for (int at = 0; at < il.Length;)
                    {
                        // A 0xFE prefix marks a two-byte opcode; merging the next byte into 0xFE00
                        // matches the dictionary key, so 0xFE 0x01 becomes 0xFE01.
                        short value = il[at] == 0xFE ? (short)(0xFE00 | il[at + 1]) : il[at];
                        at += il[at] == 0xFE ? 2 : 1;
                        OpCode op;
                        if (!OpCodesByValue.TryGetValue(value, out op))
                        {
                            // An unknown value means decoding has lost alignment, so the rest of
                            // the method is dropped rather than misread.
                            break;
                        }
                        // Operand start is kept before skipping past it, for the constant and
                        // token reads below.
                        int operand = at;
                        switch (op.OperandType)
                        {
                            case OperandType.InlineNone: break;
                            // Operand sizes: 1 byte for short forms, 2 for InlineVar, 8 for int64
                            // and double, a 4-byte count plus 4 per target for switch, and 4 for
                            // the rest (tokens, int32, long branches, float32).
                            case OperandType.ShortInlineBrTarget: case OperandType.ShortInlineI: case OperandType.ShortInlineVar: at += 1; break;
                            case OperandType.InlineVar: at += 2; break;
                            case OperandType.InlineI8: case OperandType.InlineR: at += 8; break;
                            case OperandType.InlineSwitch: at += 4 + 4 * BitConverter.ToInt32(il, at); break;
                            default: at += 4; break;
                        }
                        int? constant = null;
                        // ldc.i4.m1 through ldc.i4.8 have consecutive values, so subtracting
                        // ldc.i4.0 gives the constant: ldc.i4.m1 gives -1 and ldc.i4.5 gives 5.
                        if (op.Value >= OpCodes.Ldc_I4_M1.Value && op.Value <= OpCodes.Ldc_I4_8.Value)
                        {
                            constant = op.Value - OpCodes.Ldc_I4_0.Value;
                        }
                        else if (op == OpCodes.Ldc_I4_S)
                        {
                            // The short form's byte is signed, so 0xFF loads -1.
                            constant = (sbyte)il[operand];
                        }
                        else if (op == OpCodes.Ldc_I4)
                        {
                            constant = BitConverter.ToInt32(il, operand);
                        }
                        MethodBase callee = null;
                        if (op.OperandType == OperandType.InlineMethod)
                        {
                            // The token is resolved with the type's and method's generic
                            // arguments, so calls inside generic code resolve; an unresolvable
                            // token leaves callee null.
                            try { callee = method.Module.ResolveMethod(BitConverter.ToInt32(il, operand), type.IsGenericType ? type.GetGenericArguments() : null, method.IsGenericMethod ? method.GetGenericArguments() : null); }
                            catch (Exception) { }
                        }
                        // A call pops its parameters plus the instance, except for static methods
                        // and newobj, whose object is created rather than popped.
                        int args = callee == null ? 0 : callee.GetParameters().Length + (callee.IsStatic || op == OpCodes.Newobj ? 0 : 1);
                        string pop = op.StackBehaviourPop.ToString(), push = op.StackBehaviourPush.ToString();
                        // Fixed behaviours are counted from their enum names: Pop1_pop1 splits
                        // into 2, Popi_popi_popi into 3, and Pop0 is 0; Varpop uses the callee's
                        // argument count.
                        int pops = pop == "Varpop" ? args : pop == "Pop0" ? 0 : pop.Split('_').Length;
                        // Varpush pushes one value only for a call with a non-void return; newobj
                        // pushes the new object; otherwise the name gives the count, Push1_push1
                        // (dup) being 2.
                        int pushes = push == "Varpush" ? (callee is MethodInfo && ((MethodInfo)callee).ReturnType != typeof(void) ? 1 : 0)
                            : op == OpCodes.Newobj ? 1 : push == "Push0" ? 0 : push.Split('_').Length;
                        code.Add(Tuple.Create(constant, pops, pushes, callee));
                    }
                    for (int i = 0; i < code.Count; i++)
                    {
                        var callee = code[i].Item4;
                        var parameters = callee?.GetParameters();
                        // Only static Get methods of a type named Glossary whose first parameter
                        // is an int, uint or enum count as reads.
                        if (callee == null || callee.DeclaringType.Name != "Glossary" || !callee.Name.StartsWith("Get") || !callee.IsStatic || parameters.Length == 0
                            || !(parameters[0].ParameterType == typeof(int) || parameters[0].ParameterType == typeof(uint) || parameters[0].ParameterType.IsEnum))
                        {
                            continue;
                        }
                        // Walks back until the instruction that pushed the first argument.
                        int need = parameters.Length, j = i - 1;
                        // Each instruction's pushes pay off needed values, and its pops add values
                        // that must come from earlier ones. For GetString(1035, "a") the sequence
                        // is ldc.i4 1035; ldstr; call. need starts at 2, ldstr takes it to 1, and
                        // ldc.i4 takes it to 0, so j stops on the ldc.i4.
                        for (; j >= 0; j--)
                        {
                            need -= code[j].Item3;
                            if (need <= 0)
                            {
                                break;
                            }
                            need += code[j].Item2;
                        }
                        // A negative need means the instruction pushed more than the first
                        // argument, and no constant means the id was not loaded by ldc.i4; both
                        // are skipped.
                        if (j >= 0 && need == 0 && code[j].Item1.HasValue)
                        {
                            // The glossary type later picks the folders to check, and the method's
                            // full name labels the read in the failure message.
                            yield return Tuple.Create(callee.DeclaringType, code[j].Item1.Value, type.FullName + "." + method.Name);
                        }
                    }
                }
            }
        }
    }
}
