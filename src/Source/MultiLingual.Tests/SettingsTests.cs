/*
 * Tests the settings readers and writers of Default, NavigationHelper and PublicLanguage against
 * the shipped Default.dll and NavigationConfig.xml, which are read back and checked as XML through
 * XmlHelper. Because the tests share static fields and these files on disk, parallel test runs are
 * turned off for the whole assembly.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultiLingual.Tests
{
    /// <summary>
    /// Default, NavigationHelper and PublicLanguage on the shipped settings files; the files are put back after each test.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private static readonly string DefaultFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang", "Default.dll");
        private static readonly string NavigationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NavigationConfig.xml");
        /// <summary>
        /// xUnit makes a new instance for each test, so these snapshots are taken before every test
        /// and written back by Dispose after it.
        /// </summary>
        private readonly string defaultText = File.ReadAllText(DefaultFile);
        private readonly string navigationText = File.ReadAllText(NavigationFile);

        public void Dispose()
        {
            File.WriteAllText(DefaultFile, defaultText);
            File.WriteAllText(NavigationFile, navigationText);
        }

        [Fact]
        public void ReadDefaultLanguage_RecordsTheCultureOnFirstStartAndKeepsItLater()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            // Clearing Brand first lets the next assertions show that the first-start read sets it
            // to Prt.
            Default.Brand = "";

            Assert.Equal("zh-CN", Default.ReadDefaultLanguage());
            Assert.Equal("Prt", Default.Brand);
            // On first start the current culture is recorded as both SystemLanguage and
            // DefaultLanguage.
            Assert.Equal("zh-CN", XmlHelper<object>.Read(DefaultFile, "Default//SystemLanguage", ""));
            Assert.Equal("zh-CN", XmlHelper<object>.Read(DefaultFile, "Default//DefaultLanguage", ""));

            // A different culture on a later start leaves the recorded language unchanged.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            Assert.Equal("zh-CN", Default.ReadDefaultLanguage());
        }

        [Fact]
        public void WriteDefaultLanguage_IsReadOnTheNextStartInsteadOfEnglish()
        {
            // With SystemLanguage already recorded, the test expects the shipped default en-US
            // rather than zh-CN; after WriteDefaultLanguage the stored zh-CN is returned.
            XmlHelper<object>.Update(DefaultFile, "Default//SystemLanguage", "", "zh-CN");
            Assert.Equal("en-US", Default.ReadDefaultLanguage());

            Default.WriteDefaultLanguage("zh-CN");

            Assert.Equal("zh-CN", Default.ReadDefaultLanguage());
        }

        [Fact]
        public void WriteNodeValue_SetsTheFieldAndTheFile()
        {
            Default.WriteNodeValue("Guide", true);
            Assert.True(Default.Guide);

            // Resetting the field and rereading the file shows the value was saved to disk, not
            // only set in memory.
            Default.Guide = false;
            Default.ReadDefault();
            Assert.True(Default.Guide);
        }

        [Fact]
        public void GetLanguageList_ListsTheItemsOfTheAreaNamingTheLanguage()
        {
            Assert.Equal(new object[] { "zh-CN", "en-US" }, Default.GetLanguageList("zh-CN").Cast<object>());
            // en-GB is in neither list, yet an area naming it is found and its list begins with
            // en-US; fr-FR matches no area and gives an empty list, not null.
            Assert.Equal(new object[] { "en-US", "zh-CN" }, Default.GetLanguageList("en-GB").Cast<object>());
            Assert.Empty(Default.GetLanguageList("fr-FR"));
        }

        [Fact]
        public void GetNavigationXMLValue_FillsTheFlagsFromTheFile()
        {
            NavigationHelper.GetNavigationXMLValue();

            Assert.Equal("true", NavigationHelper._Create);
            Assert.Equal("true", NavigationHelper._AddElement);
            Assert.Equal("true", NavigationHelper._Guide);
        }

        [Fact]
        public void NavigationWriteNodeValue_SetsTheFieldAndTheFile()
        {
            // Called with no value; starting from the shipped true, the test expects false both in
            // the field and in the file.
            NavigationHelper.WriteNodeValue("Guide");

            Assert.Equal("false", NavigationHelper._Guide);
            Assert.Equal("false", XmlHelper<object>.Read(NavigationFile, "Navigation//Config//Guide", ""));
        }

        [Fact]
        public void GetXMLValue_FillsTheFieldsOfTheLanguageAskedFor()
        {
            PublicLanguage.GetXMLValue("zh-CN");

            Assert.Equal("错误", PublicLanguage._Error);
            Assert.Equal("初始化完成", PublicLanguage._InitializationComplete);
        }
    }
}
