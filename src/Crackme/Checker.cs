using System;

namespace Crackme
{
    /// <summary>
    /// Checks one username/password pair. Every rejection opens its own Form2 message and returns
    /// false, so the caller only needs the bool.
    /// </summary>
    class Checker
    {
        string username = "";
        string password = "";

        public Checker(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: password length, username
        /// characters, password characters, then the shifted comparison. A password under 8
        /// characters is rejected before the username is looked at.
        /// </summary>
        public bool IsValid()
        {
            if (password.Length < 8)
            {
                Form2 f = new Form2("Weak password.");
                f.Show();

                return false;
            }

            bool ok = true;
            char[] invalid_chars = { 'a', 'b', 'd', 'e', 'f', 'i', 'm', 'o', 'p', 'q', 's', 'x', 'w', 'z' };

            // Username must be case insensitive.
            username = username.ToLower();

            // Check for inconsistencies in username.
            for (var x = 0; x < username.Length && ok != false; x++)
            {
                // A character passes if it is a digit or appears in invalid_chars, and any other
                // character fails the whole username. Lowercasing first means 'A' is accepted as
                // 'a'. An empty username passes this loop.
                if (username[x] < '0' || username[x] > '9')
                {
                    bool found = false;
            
                    for (int y = 0; y < invalid_chars.Length && !found; y++)
                    {
                        if (username[x] == invalid_chars[y])
                        {
                            found = true;
                            
                            break;
                        }
                    }

                    if (!found)
                    {
                        ok = false;
                    }
                }
            }

            // Display an error message if there is something wrong.
            if (!ok)
            {
                Form2 f = new Form2("Username contains wrong characters.");
                f.Show();

                return false;
            }

            // Check for inconsistencies in the password.
            for (var x = 0; x < password.Length && ok != false; x++)
            {
                if (password[x] < '0' || password[x] > '9')
                {
                    bool found = false;

                    for (int y = 0; y < invalid_chars.Length; y++)
                    {
                        if (password[x] == invalid_chars[y])
                        {
                            found = true;

                            break;
                        }
                    }

                    if (found)
                    {
                        ok = false;
                    }
                }
            }

            // Display an error message if there is something wrong.
            if (!ok)
            {
                Form2 f = new Form2("Password contains wrong characters.");
                f.Show();

                return false;
            }

            // The same seed gives the same sequence within one runtime, so equal lengths give
            // equal additions. The form caps both inputs at 16 characters, so seeds stay in 0..16.
            Random rnd1 = new Random(username.Length); // create the seed using the username length.
            Random rnd2 = new Random(password.Length); // create the seed using the password length.
            int username_addition = rnd1.Next();
            int password_addition = rnd2.Next();

            string str_username = "";
            string str_password = "";

            // A string with all characters shifted by the parity of the random number
            for (int i = 0; i < username.Length; i++)
            {
                // % binds tighter than +, and Next() is never negative, so each character moves by
                // 0 or 1. With parity 1, "a1" becomes "b2".
                str_username += ((char)(username[i] + username_addition % 2)).ToString(); // add the parity of the random number to the current character then convert the result into a string
            }
            for (int i = 0; i < password.Length; i++)
            {
                str_password += ((char)(password[i] + password_addition % 2)).ToString(); // add the parity of the random number to the current character then convert the result into a string
            }

            // Compare the credentials
            int lenght = (str_username.Length < str_password.Length ? str_username.Length : str_password.Length); // Get the lenght of the shortest string.
            // Only the first min(length) characters are compared. Extra characters in the longer
            // string are never checked.
            for (int i = 0; i < lenght && ok != false; i++)
            {
                if (str_username[i] != str_password[i]) // compare the strings.
                {
                    ok = false; // if the characters are different then there is something wrong.
                }
            }

            // Here we should inform if something went wrong comparing the user and pass counterparts
            if (!ok)
            {
                Form2 f = new Form2("The random generated credentials don't match.");
                f.Show();

                return false;
            }

            return ok;
        }
    }
}
