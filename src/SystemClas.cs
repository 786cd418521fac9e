/*
 * Checks an email address against simple character and placement rules instead of parsing it
 * fully. IsLegal applies the rules in order: every character must pass IsCharLegal, there must be
 * exactly one '@', no "@.", ".@", ".." or "@@" may appear, and neither end may be '.' or '@'. The
 * string must not be null. For example, "a.b@c" passes even with no dot after '@', while "a@b@c"
 * fails.
 */
using System;

namespace SendAttachMail
{
    public class SystemClas
    {
        private static char[] atSeperator = { '@' };
        private static char[] dotSeperator = { '.' };

        public static bool IsLegal(string emailAddress)
        {
            // any legal characters?
            for (int i = 0; i < emailAddress.Length; i++)
            {
                if (!IsCharLegal(emailAddress[i]))
                    return false;
            }

            // need only 1 @
            if (emailAddress.Split(atSeperator).Length != 2)
                return false;

            // combinations disalowed
            if(emailAddress.IndexOf("@.")>= 0
                || emailAddress.IndexOf(".@")>=0
                || emailAddress.IndexOf("..")>=0
                || emailAddress.IndexOf("@@") >=0)
            return false;

            // disallowed at start or end
            if(emailAddress.StartsWith(".")
                || emailAddress.StartsWith("@")
                || emailAddress.EndsWith(".")
                || emailAddress.EndsWith("@"))
                return false;

            return true;
        }

        /// <summary>
        /// Accepts only ASCII letters, digits and '@', '.', '-', '_'; characters such as '+',
        /// spaces or accented letters return false.
        /// </summary>
        private static bool IsCharLegal(char ch)
        {
            if (ch < 'a' || ch > 'z')
                if (ch < 'A' || ch > 'Z')
                    if (ch < '0' || ch > '9')
                        switch (ch)
                        {
                            case '@':
                            case '.':
                            case '-':
                            case '_':
                                break;
                            default:
                                return false;
                        }

            return true;
        }
    }
}
