// Stand-in for Sage Data Objects v17: a workspace's connection to a company, kept in memory.
// Sage 50 and its SDK can't be had here; see README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace SageDataObject170
{
    // A company's data: one store per folder, for the life of the process.
    internal class Company
    {
        private static readonly Dictionary<string, Company> companies = new Dictionary<string, Company>();

        public readonly List<Dictionary<string, object>> Customers = new List<Dictionary<string, object>>();
        public readonly List<Dictionary<string, object>> Suppliers = new List<Dictionary<string, object>>();
        public int LastInvoiceNumber;

        public static Company Open(string path)
        {
            string key = Path.GetFullPath(path);
            Company company;
            if (!companies.TryGetValue(key, out company))
            {
                company = new Company();
                companies.Add(key, company);
            }
            return company;
        }

        public static Dictionary<string, object> FindAccount(List<Dictionary<string, object>> ledger, object accountRef)
        {
            return ledger.Find(r => string.Equals(Convert.ToString(r["ACCOUNT_REF"]), Convert.ToString(accountRef)));
        }
    }

    public class WorkSpace
    {
        private readonly SDOEngine engine;
        private Company company;

        internal WorkSpace(SDOEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// The password and unique arguments are ignored here, so any password connects, whereas
        /// Sage 50 checks the user's logon name and password.
        /// </summary>
        public bool Connect(string path, string username, string password, string unique)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                throw Fail(ErrorCode.ERR_COMPANYINVALIDPATH, "The company path is invalid: " + path);
            }
            if (string.IsNullOrEmpty(username))
            {
                throw Fail(ErrorCode.ERR_USERNAMENOTSET, "The username is not set");
            }
            company = Company.Open(path);
            return true;
        }

        public void Disconnect()
        {
            company = null;
        }

        public object CreateObject(string name)
        {
            if (company == null)
            {
                throw Fail(ErrorCode.ERR_UNKNOWN, "The workspace is not connected");
            }
            switch (name)
            {
                case "SalesRecord":
                    return new SalesRecord(company.Customers);
                case "PurchaseRecord":
                    return new PurchaseRecord(company.Suppliers);
                case "TransactionPost":
                    return new TransactionPost(this, company);
                case "InvoicePost":
                    return new InvoicePost(this, company);
                default:
                    throw Fail(ErrorCode.ERR_UNKNOWN, "Unknown object: " + name);
            }
        }

        // Adds amount to the BALANCE of the account in ledger; an unknown account fails.
        internal void Post(List<Dictionary<string, object>> ledger, string ledgerName, object accountRef, double amount)
        {
            Dictionary<string, object> account = Company.FindAccount(ledger, accountRef);
            if (account == null)
            {
                throw Fail(ErrorCode.ERR_UNKNOWN, "No " + ledgerName + " has the account reference " + accountRef);
            }
            object balance;
            account.TryGetValue("BALANCE", out balance);
            account["BALANCE"] = Convert.ToDouble(balance) + amount;
        }

        internal COMException Fail(ErrorCode code, string text)
        {
            engine.SetError(code, text);
            return new COMException(text);
        }
    }
}
