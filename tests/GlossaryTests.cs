using System;
using System.IO;
using System.Linq;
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
        [Fact]
        public void EnuGlossaryGivesTheTextOfAnId()
        {
            Assert.Equal(DSS.GUIResourceLib.Glossary.GlossaryResult.Success, DSS.GUIResourceLib.Glossary.Initialize("app", "ENU"));
            Assert.Equal("Folder A", DSS.GUIResourceLib.Glossary.GetString(1035));
            Assert.Equal("Language", DSS.GUIResourceLib.Glossary.GetString(DSS.GUIResourceLib.Glossary.ID.Language));
            Assert.Equal("ENU", SOLLATRA.GUIResourceLib.Glossary.NowLnag);
        }

        [Fact]
        public void LanguageWithoutDataFallsBackToEnu()
        {
            Assert.Equal(Minoza.Audio.Resource.GUIResource.Glossary.GlossaryResult.AddLangNotFound,
                Minoza.Audio.Resource.GUIResource.Glossary.Initialize("app", "FRA"));
            Assert.Equal("Cancel", Minoza.Audio.Resource.GUIResource.Glossary.GetString(1002));
            Assert.Equal("ENU", Minoza.Audio.Resource.GUIResource.Glossary.GetInitLanguage());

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
                var launcher = new GlossaryLibForLauncher.VelvodorDataKeep();
                Assert.Equal(GlossaryLibForLauncher.VelvodorDataKeep.GlossaryResult.Success, launcher.VelvodorCreateGlossInstance(lang));
                Assert.Equal(lang, launcher.GetInitLanguage());
            }
            var german = new GlossaryLibForLauncher.VelvodorDataKeep();
            german.VelvodorCreateGlossInstance("DEU");
            Assert.Equal("Installationsanleitung", german.GetDataString(20001));
        }

        [Fact]
        public void LanguagesAreListedFromTheirProfiles()
        {
            DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
            var languages = DSS.GUIResourceLib.Glossary.GetLanguageList();
            Assert.Equal(new[] { "ENU:English" }, languages.Select(l => l.ID + ":" + l.Name).ToArray());
        }

        [Fact]
        public void EachAccessorGivesImagesAndIconsByName()
        {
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
            string jpn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "i18n", "JPN");
            Directory.CreateDirectory(jpn);
            File.WriteAllText(Path.Combine(jpn, "fonttest.loc"), "1\tx\n");
            try
            {
                DSS.GUIResourceLib.Glossary.Initialize("fonttest", "JPN");
                Assert.Equal("MS UI Gothic", getFont.Invoke(null, null));
                DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
                Assert.Equal("Arial", getFont.Invoke(null, null));
            }
            finally
            {
                Directory.Delete(jpn, true);
            }
        }
    }
}
