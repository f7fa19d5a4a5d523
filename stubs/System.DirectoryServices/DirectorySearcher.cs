// Stand-in for System.DirectoryServices: Mono has one, but over Novell.Directory.Ldap, whose
// connections crash Mono now and then when they close. Only the members Users.cs calls, searching
// the stand-in directory through LdapDirectory.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace System.DirectoryServices
{
    public enum SearchScope
    {
        Base = 0,
        OneLevel = 1,
        Subtree = 2
    }

    /// <summary>
    /// A directory failure: the bind was refused or the search failed.
    /// </summary>
    public class DirectoryServicesCOMException : COMException
    {
        public DirectoryServicesCOMException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// LDAP://host: the domain's root on host, reached as the given account (a DN), on port 389.
    /// </summary>
    public class DirectoryEntry : IDisposable
    {
        public DirectoryEntry(string path, string username, string password)
        {
            Host = path.Substring("LDAP://".Length);
            Username = username;
            Password = password;
        }

        internal string Host { get; private set; }

        internal string Username { get; private set; }

        internal string Password { get; private set; }

        public void Dispose()
        {
        }
    }

    public class DirectorySearcher : IDisposable
    {
        private readonly DirectoryEntry _searchRoot;

        public DirectorySearcher(DirectoryEntry searchRoot)
        {
            _searchRoot = searchRoot;
            SearchScope = SearchScope.Subtree;
        }

        public SearchScope SearchScope { get; set; }

        public string Filter { get; set; }

        /// <summary>
        /// The first entry that matches the filter, with all its attributes; null when none does.
        /// </summary>
        public SearchResult FindOne()
        {
            try
            {
                using (LdapDirectory directory = new LdapDirectory(_searchRoot.Host, LdapDirectory.Port, false))
                {
                    if (!string.IsNullOrEmpty(_searchRoot.Username))
                    {
                        directory.Bind(_searchRoot.Username, _searchRoot.Password);
                    }
                    int position = 0;
                    LdapEntry entry = directory.Search(LdapDirectory.DomainRoot(_searchRoot.Host), (int)SearchScope,
                        ParseFilter(Filter, ref position)).FirstOrDefault();
                    return entry == null ? null : new SearchResult(entry);
                }
            }
            catch (LdapResultException e)
            {
                throw new DirectoryServicesCOMException(e.Message, e);
            }
        }

        /// <summary>
        /// The filter at position, "(&amp;...)", "(|...)", "(!...)", "(a=*)" or "(a=value)" with
        /// \XX escapes, in its BER form; position moves past it.
        /// </summary>
        private static byte[] ParseFilter(string filter, ref int position)
        {
            position++;
            char kind = filter[position];
            if (kind == '&' || kind == '|' || kind == '!')
            {
                position++;
                List<byte[]> parts = new List<byte[]>();
                while (filter[position] == '(')
                {
                    parts.Add(ParseFilter(filter, ref position));
                }
                position++;
                return kind == '&' ? LdapDirectory.And(parts.ToArray())
                    : kind == '|' ? LdapDirectory.Or(parts.ToArray()) : LdapDirectory.Not(parts[0]);
            }
            int end = filter.IndexOf(')', position);
            string[] pair = filter.Substring(position, end - position).Split(new[] { '=' }, 2);
            position = end + 1;
            if (pair[1] == "*")
            {
                return LdapDirectory.Present(pair[0]);
            }
            List<byte> value = new List<byte>();
            for (int i = 0; i < pair[1].Length; i++)
            {
                if (pair[1][i] == '\\')
                {
                    value.Add(Convert.ToByte(pair[1].Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    value.AddRange(Encoding.UTF8.GetBytes(pair[1][i].ToString()));
                }
            }
            return LdapDirectory.Equal(pair[0], Encoding.UTF8.GetString(value.ToArray()));
        }

        public void Dispose()
        {
        }
    }

    public class SearchResult
    {
        internal SearchResult(LdapEntry entry)
        {
            Properties = new ResultPropertyCollection(entry);
        }

        public ResultPropertyCollection Properties { get; private set; }
    }

    public class ResultPropertyCollection
    {
        private readonly LdapEntry _entry;

        internal ResultPropertyCollection(LdapEntry entry)
        {
            _entry = entry;
        }

        /// <summary>
        /// The attribute's values, in the directory's order; none when the entry lacks it.
        /// </summary>
        public ResultPropertyValueCollection this[string name]
        {
            get { return new ResultPropertyValueCollection(_entry.Values(name)); }
        }
    }

    public class ResultPropertyValueCollection : IEnumerable
    {
        private readonly string[] _values;

        internal ResultPropertyValueCollection(string[] values)
        {
            _values = values;
        }

        public IEnumerator GetEnumerator()
        {
            return _values.GetEnumerator();
        }
    }
}
