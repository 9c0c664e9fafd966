// Stand-in for System.DirectoryServices.AccountManagement (Windows machine accounts), which Mono
// does not have. Users, their passwords and their groups come from a plain accounts file whose
// path is in IISADMIN_ACCOUNTS, one account a line:  user:password:group1,group2
// Blank lines and lines starting with # are skipped. Names compare without regard to case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2
    }

    public class PrincipalContext : IDisposable
    {
        internal class Account
        {
            public string Name;
            public string Password;
            public string[] Groups;
        }

        public PrincipalContext(ContextType contextType) : this(contextType, Environment.MachineName)
        {
        }

        public PrincipalContext(ContextType contextType, string name)
        {
            // Context type and name are only stored: every context reads the same accounts file,
            // whereas the library uses them to pick the machine, domain or directory to query.
            ContextType = contextType;
            Name = name;
        }

        public ContextType ContextType { get; private set; }

        public string Name { get; private set; }

        internal List<Account> Accounts
        {
            get
            {
                var accounts = new List<Account>();
                foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("IISADMIN_ACCOUNTS")))
                {
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                        continue;
                    string[] parts = line.Split(new[] { ':' }, 3);
                    accounts.Add(new Account
                    {
                        Name = parts[0].Trim(),
                        Password = parts.Length > 1 ? parts[1] : "",
                        Groups = parts.Length > 2 ? parts[2].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(g => g.Trim()).ToArray() : new string[0]
                    });
                }
                return accounts;
            }
        }

        internal Account Find(string userName)
        {
            return Accounts.FirstOrDefault(a => string.Equals(a.Name, userName, StringComparison.OrdinalIgnoreCase));
        }

        public bool ValidateCredentials(string userName, string password)
        {
            Account account = Find(userName);
            return account != null && account.Password == password;
        }

        /// <summary>
        /// Does nothing here, unlike the library, which releases the context's connection to its
        /// store.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public abstract class Principal
    {
        protected Principal(PrincipalContext context)
        {
            Context = context;
        }

        public PrincipalContext Context { get; private set; }

        public string Name { get; set; }

        public string SamAccountName
        {
            // Always equal to Name here, while the library keeps the two as separate account
            // attributes.
            get { return Name; }
        }

        public PrincipalSearchResult<Principal> GetGroups(PrincipalContext contextToQuery)
        {
            PrincipalContext.Account account = contextToQuery.Find(Name);
            var groups = account == null ? new string[0] : account.Groups;
            return new PrincipalSearchResult<Principal>(groups.Select(g => (Principal)new GroupPrincipal(contextToQuery) { Name = g }));
        }
    }

    public class UserPrincipal : Principal
    {
        public UserPrincipal(PrincipalContext context) : base(context)
        {
        }

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            PrincipalContext.Account account = context.Find(identityValue);
            return account == null ? null : new UserPrincipal(context) { Name = account.Name };
        }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context) : base(context)
        {
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        private readonly List<T> _items;

        internal PrincipalSearchResult(IEnumerable<T> items)
        {
            _items = items.ToList();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class PrincipalSearcher : IDisposable
    {
        public PrincipalSearcher(Principal queryFilter)
        {
            QueryFilter = queryFilter;
        }

        public Principal QueryFilter { get; private set; }

        /// <summary>
        /// All users of the accounts file for a UserPrincipal filter, all groups named in it for a
        /// GroupPrincipal filter.
        /// </summary>
        public PrincipalSearchResult<Principal> FindAll()
        {
            // Only the filter's type is used and any Name set on it is ignored, unlike the
            // library, which returns only principals matching the filter's set properties.
            PrincipalContext context = QueryFilter.Context;
            var accounts = context.Accounts;
            IEnumerable<Principal> found;
            if (QueryFilter is GroupPrincipal)
                found = accounts.SelectMany(a => a.Groups).Distinct(StringComparer.OrdinalIgnoreCase)
                    .Select(g => (Principal)new GroupPrincipal(context) { Name = g });
            else
                found = accounts.Select(a => (Principal)new UserPrincipal(context) { Name = a.Name });
            return new PrincipalSearchResult<Principal>(found);
        }

        public void Dispose()
        {
        }
    }
}
