/*
 * Feeds a key to the console program through redirected standard input and compares all captured
 * output, prompt included. The two rows differ only in letter case, so the key check is
 * case-sensitive. The assembly attribute serialises every test, because console streams and open
 * forms are shared across the whole process.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Crackme.Tests
{
    public class KeyCheckTests
    {
        [Theory]
        [InlineData("C#-tooEasy", "You can validate using this password")]
        [InlineData("c#-TOOEASY", "Invalid password")]
        public void MainAnswersTheKey(string key, string answer)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(key + "\n"));
            Console.SetOut(output);

            typeof(crackme.Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

            Assert.Equal("Insert key: " + answer + Environment.NewLine, output.ToString());
        }
    }
}
