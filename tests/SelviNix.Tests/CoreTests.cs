/*
 * Covers language selection from the thread culture and the click and check display of x_Button.
 * The language test sets the culture, calls Language.Init, and checks both Current and one message
 * text. A click is simulated by invoking x_Button's non-public OnMouseClick through reflection,
 * with a left-button MouseEventArgs.
 */
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelviNix.Controls;
using Xunit;

namespace SelviNix.Tests
{
    public class CoreTests
    {
        [Fact]
        public void LanguageInitPicksEnglishUnlessTheCultureIsRussian()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                Language.Init();
                Assert.Equal(Language.Type.RUS, Language.Current);
                Assert.Equal("Ошибка", MessageErr.Ошибка.Get());

                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Language.Init();
                Assert.Equal(Language.Type.ENG, Language.Current);
                // Any culture other than Russian, such as de-DE, gives ENG, and the message reads
                // "_Error".
                Assert.Equal("_Error", MessageErr.Ошибка.Get());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
                // Language.Current is static, so it is forced back to RUS rather than re-derived
                // from the restored culture.
                Language.Current = Language.Type.RUS;
            }
        }

        static void Click(x_Button b)
        {
            typeof(x_Button).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(b, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        [Fact]
        public void XButtonTogglesOnClickAndShowsTheStateOnlyWhenCheckable()
        {
            x_Button plain = new x_Button();
            Click(plain);
            Assert.True(plain.Checked);
            // A click toggles Checked even on a plain button, but the border stays at 1. Only a
            // checkable button shows a checked state with border 2.
            Assert.Equal(1, plain.FlatAppearance.BorderSize);

            x_Button checkable = new x_Button() { Checkable = true };
            Click(checkable);
            Assert.True(checkable.Checked);
            Assert.Equal(2, checkable.FlatAppearance.BorderSize);
            Click(checkable);
            Assert.False(checkable.Checked);
            Assert.Equal(1, checkable.FlatAppearance.BorderSize);

            // Setting Checked in code updates the border just as a click does.
            checkable.Checked = true;
            Assert.Equal(2, checkable.FlatAppearance.BorderSize);
        }
    }
}
