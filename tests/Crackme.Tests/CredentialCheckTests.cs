/*
 * Drives the credential screen through its controls and event methods, then checks what it shows.
 * StartTests runs the program's entry point on its own thread and inspects the window that
 * appears. CredentialCheckTests builds a fresh, shown Form1 for each test and reads the text of
 * any Form2 message windows that open. Its Dispose closes every open form, so message windows
 * never leak into the next test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Crackme.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainOpensTheCrackmeWindow()
        {
            // The entry point runs on a separate thread so this thread stays free to poll for the
            // window. STA must be set before Start because Windows Forms needs it.
            var thread = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Form1 window = null;
            // Polls up to 100 times at 100 ms, giving the window about ten seconds to appear.
            for (int i = 0; i < 100 && window == null; i++)
            {
                Thread.Sleep(100);
                window = Application.OpenForms.OfType<Form1>().FirstOrDefault();
            }

            // Control properties are read through Invoke, so the read runs on the thread that owns
            // the window.
            string[] texts = (string[])window.Invoke(new Func<string[]>(() =>
                window.Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.Text).ToArray()));
            // Closing the main form ends its message loop, so the entry point returns and the Join
            // below can succeed.
            window.Invoke(new Action(window.Close));

            Assert.True(thread.Join(10000));
            Assert.Equal("Crackme", window.Text);
            // The expected order is the order of the form's Controls collection, filtered to
            // visible controls.
            Assert.Equal(new[] { "Password", "Username", "Enter your password:", "Enter your username:", "Check" }, texts);
        }
    }

    public class CredentialCheckTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own freshly
        /// shown Form1.
        /// </summary>
        readonly Form1 form = new Form1();

        public CredentialCheckTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            // ToList takes a snapshot, because closing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                open.Close();
            }
            form.Dispose();
        }

        T Find<T>(string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        static string[] OpenMessages()
        {
            // Returns the label text of each open Form2, which is one entry per message window
            // currently shown.
            return Application.OpenForms.OfType<Form2>().Select(f => f.Controls["label1"].Text).ToArray();
        }

        static void RaiseClick(Control control)
        {
            // OnClick is protected, so reflection raises Click on controls such as TextBox, which
            // have no public PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void SuccessShowsMessageAndLocksTheForm()
        {
            Find<TextBox>("textBox3").Text = "12345678";
            Find<TextBox>("textBox4").Text = "12345678";

            // An accepted pair opens no message window, shows the result box and locks the inputs
            // and the button.
            Find<Button>("button1").PerformClick();

            Assert.True(Find<TextBox>("textBox5").Visible);
            Assert.Equal("You made it.", Find<TextBox>("textBox5").Text);
            Assert.False(Find<Button>("button1").Enabled);
            Assert.False(Find<TextBox>("textBox3").Enabled);
            Assert.False(Find<TextBox>("textBox4").Enabled);
            Assert.Empty(OpenMessages());
        }

        [Fact]
        public void RejectionOpensMessageThenTryAgainResets()
        {
            TextBox username = Find<TextBox>("textBox3"), password = Find<TextBox>("textBox4");
            Button button = Find<Button>("button1");
            // Clicking the password box first switches it to masked input, and that masking must
            // survive the rejection.
            RaiseClick(password);
            username.Text = "12345";
            password.Text = "1234567";

            // A seven-character password is rejected as weak, and the button's caption changes to
            // a retry prompt.
            button.PerformClick();

            Assert.Equal(new[] { "Weak password." }, OpenMessages());
            Assert.Equal("Try again.", button.Text);
            Assert.True(password.UseSystemPasswordChar);

            // The second click resets the form: placeholders return, the password is unmasked and
            // the original caption comes back.
            button.PerformClick();

            Assert.Equal("Username", username.Text);
            Assert.Equal("Password", password.Text);
            Assert.True(username.Enabled && password.Enabled);
            Assert.False(password.UseSystemPasswordChar);
            Assert.Equal("Check.", button.Text);
        }

        [Fact]
        public void ClickingTheBoxesClearsOnlyThePlaceholders()
        {
            TextBox username = Find<TextBox>("textBox3"), password = Find<TextBox>("textBox4");

            // Clicking a box that still holds its placeholder empties it, and the password box
            // also becomes masked.
            RaiseClick(username);
            RaiseClick(password);

            Assert.Equal("", username.Text);
            Assert.Equal("", password.Text);
            Assert.True(password.UseSystemPasswordChar);

            password.Text = "typed";
            // Clicking a box whose text is not its placeholder leaves that text untouched.
            RaiseClick(password);

            Assert.Equal("typed", password.Text);
        }

        [Theory]
        [InlineData("12345678", "1234567", "Weak password.")]
        [InlineData("12345", "12345678", null)]
        [InlineData("c1", "12345678", "Username contains wrong characters.")]
        [InlineData("abdefimo", "abdefimo", "Password contains wrong characters.")]
        [InlineData("A", "`123456789", null)]
        [InlineData("1234", "87654321", "The random generated credentials don't match.")]
        public void CheckerAppliesItsRulesInOrder(string username, string password, string reason)
        {
            // Checker is used here without the form, yet it still reports a rejection by opening a
            // Form2.
            bool valid = new Checker(username, password).IsValid();

            // A null reason marks a valid pair, and then no message window may be open. Otherwise
            // exactly one window must show that reason. The "1234"/"87654321" row passes the
            // character rules and is still rejected because the pair does not match.
            Assert.Equal(reason == null, valid);
            Assert.Equal(reason == null ? new string[0] : new[] { reason }, OpenMessages());
        }
    }
}
