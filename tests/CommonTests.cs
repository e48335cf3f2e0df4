using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CapiControl.Tests
{
    /// <summary>
    /// What the Common tab does, through its buttons, on the COM+ stand-in.
    /// </summary>
    public class CommonTests
    {
        public CommonTests()
        {
            // The window works on the files of its working folder, which holds the built wrapper.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void DeployCopiesTheWrapperIntoTheChosenFolder()
        {
            string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(target);
            string box = null;
            using (Window window = new Window())
            {
                Window.Answer(dialog =>
                {
                    Control tree = dialog.Controls.Cast<Control>().First(control => control is TreeView);
                    FolderBrowserDialog folderDialog = (FolderBrowserDialog)tree.GetType().GetField("parentDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree);
                    folderDialog.SelectedPath = target;
                    Window.Answer(answer => { box = Window.BoxText(answer); answer.Close(); });
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                window.Click("buttonDeployCapiWrapper");
            }
            Assert.Equal("Files deployed", box);
            Assert.Equal(File.ReadAllBytes("Belrinia.Capi.dll"), File.ReadAllBytes(Path.Combine(target, "Belrinia.Capi.dll")));
            Assert.True(File.Exists(Path.Combine(target, "Belrinia.Capi.xml")));
            Directory.Delete(target, true);
        }

        [Fact]
        public void ComRegistrationAndUnregistration()
        {
            string catalog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ComPlus", "catalog.txt");
            string wrapper = typeof(Belrinia.Capi.Capi).Assembly.FullName;
            using (Window window = new Window())
            {
                Assert.Contains("wurde erfolgreich als COM-Komponente registeriert", window.ClickAndAnswerBox("buttonComRegistration"));
                Assert.Contains(File.ReadAllLines(catalog), entry => entry.StartsWith(wrapper) && entry.Contains("Belrinia.Capi.CapiMessage_CONNECT_REQ"));

                Assert.Contains("ist nun nicht mehr als COM-Komponente registeriert", window.ClickAndAnswerBox("buttonComUnRegistration"));
                Assert.DoesNotContain(File.ReadAllLines(catalog), entry => entry.StartsWith(wrapper));

                Assert.Contains("konnte nicht rückgängig gemacht werden", window.ClickAndAnswerBox("buttonComUnRegistration"));
            }
        }
    }
}
