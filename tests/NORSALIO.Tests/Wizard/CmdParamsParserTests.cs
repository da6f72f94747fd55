/*
 * Checks how the wizard's command-line parser maps switches onto WizardData and which arguments it
 * rejects.
 */
using System;
using NORSALIO.Controller;
using NORSALIO.Utils;
using Xunit;

namespace NORSALIO.Tests.Wizard
{
    public class CmdParamsParserTests
    {
        [Fact]
        public void SwitchSetsItsPropertyAndFalseClearsIt()
        {
            // Name matching ignores case, and both '/' and '-' prefix a switch. A bare switch
            // means true, and properties not given keep their defaults.
            WizardData data = new CmdParamsParser(new[] { "/guimode=False", "-TMDesktopShortcut", "/DbOpen" }).Parse();
            Assert.False(data.GuiMode);
            Assert.True(data.TMDesktopShortcut);
            Assert.True(data.DbOpen);
            Assert.True(data.InstallNotesClient);
            Assert.False(data.DbDesktopShortcut);
        }

        [Theory]
        [InlineData("/Silent")]
        [InlineData("/DbOpen=maybe")]
        [InlineData("DbOpen")]
        [InlineData("/")]
        public void UnknownSwitchOrValueIsRefused(string arg)
        {
            Assert.Throws<ArgumentException>(() => new CmdParamsParser(new[] { arg }).Parse());
        }
    }
}
