/*
 * Runs the library once with an email and password from the command line: the user from
 * RDCUser.addDefault supplies an access token, which goes to RDCUser.getByAccessToken, the
 * SysSerialNumber.getList result for the user's id is counted, and the password goes through
 * DesHelper.Encrypt and Decrypt under one fixed key, printing each result.
 */
using System;
using WinMRDCToolLibrary;
using WinMRDCToolLibrary.Common;
using WinMRDCToolLibrary.Model.RDCWeb;

namespace Example
{
    public class Program
    {
        private const string key = "0123456789abcdef";

        public static int Main(string[] args)
        {
            // Returns 1 unless there are at least two arguments and the first is non-empty; the
            // second, the password, may be empty.
            if (args.Length < 2 || string.IsNullOrEmpty(args[0]))
            {
                Console.WriteLine("usage: dotnet run --project examples/Example -- <email> <password>");
                return 1;
            }

            RDCUser user = RDCUser.addDefault(args[0], args[1]);
            string token = user.getAccessToken();
            Console.WriteLine("user {0}, access token: {1}", user.id, token);

            RDCUser back = RDCUser.getByAccessToken(token);
            Console.WriteLine("user back from the token: {0} {1}", back.id, back.email);

            Console.WriteLine("serial numbers: {0}", SysSerialNumber.getList(user.id).Count);

            string cipher = DesHelper.Encrypt(args[1], key);
            Response r = DesHelper.Decrypt(cipher, key);
            Console.WriteLine("encrypted password: {0}", cipher);
            Console.WriteLine("decrypted: {0}", r.msg);
            return 0;
        }
    }
}
