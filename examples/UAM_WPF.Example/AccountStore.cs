// Stand-in for the account server: a small in-memory list of accounts, kept only while the example runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UAM_WPF.Example
{
    /// <summary>
    /// TwoFactorCode stays null for accounts that sign in with the password alone, and
    /// ExampleHost.Login tests exactly that null.
    /// </summary>
    public class Account
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string TwoFactorCode { get; set; }
    }

    public class AccountStore
    {
        /// <summary>
        /// Seeded with one account without and one with a second-factor code, so both sign-in paths
        /// can be tried.
        /// </summary>
        private readonly List<Account> accounts = new List<Account>
        {
            new Account { Email = "user@example.com", Password = "Password1" },
            new Account { Email = "tfa@example.com", Password = "Password1", TwoFactorCode = "123456" },
        };

        public Account Find(string email)
        {
            // Ordinal and case-insensitive, so an e-mail typed in different letter case still
            // finds its account; null when none matches.
            return accounts.FirstOrDefault(account => string.Equals(account.Email, email, StringComparison.OrdinalIgnoreCase));
        }

        public void Add(Account account)
        {
            // Duplicates are not checked: a repeated e-mail gives two entries, and Find returns
            // the earlier one.
            accounts.Add(account);
        }
    }
}
