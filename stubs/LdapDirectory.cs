// Stand-in code, compiled into each replacement assembly in stubs/ (System.DirectoryServices,
// AccountManagement and Protocols): a small synchronous LDAP v3 client for the stand-in directory,
// with simple bind and search over TCP or LDAPS. Mono's Novell.Directory.Ldap is not used: closing
// its connections races with their reader threads and crashes Mono now and then.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;

namespace System.DirectoryServices
{
    /// <summary>
    /// An entry found by a search: its DN and its attributes' values.
    /// </summary>
    internal class LdapEntry
    {
        internal LdapEntry(string dn)
        {
            DN = dn;
            Attributes = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        }

        internal string DN { get; private set; }

        internal Dictionary<string, string[]> Attributes { get; private set; }

        internal string[] Values(string name)
        {
            string[] values;
            return Attributes.TryGetValue(name, out values) ? values : new string[0];
        }
    }

    /// <summary>
    /// A request the directory answered with a result code other than success.
    /// </summary>
    internal class LdapResultException : Exception
    {
        internal const int InvalidCredentials = 49;

        internal LdapResultException(int resultCode, string message)
            : base(message)
        {
            ResultCode = resultCode;
        }

        internal int ResultCode { get; private set; }
    }

    /// <summary>
    /// One connection to the directory: anonymous until bound; closing it unbinds.
    /// </summary>
    internal sealed class LdapDirectory : IDisposable
    {
        internal const int Port = 389;
        internal const int SslPort = 636;
        internal const int ScopeBase = 0;
        internal const int ScopeSubtree = 2;

        private readonly TcpClient _client;
        private readonly Stream _stream;
        private int _messageId;

        /// <summary>
        /// Connects, over LDAPS when ssl is set. Throws when the server can't be reached or its
        /// certificate is not trusted for the host.
        /// </summary>
        internal LdapDirectory(string host, int port, bool ssl)
        {
            _client = new TcpClient(host, port);
            _stream = _client.GetStream();
            if (ssl)
            {
                SslStream sslStream = new SslStream(_stream);
                sslStream.AuthenticateAsClient(host);
                _stream = sslStream;
            }
        }

        /// <summary>
        /// The domain's root entry: corp.example is dc=corp,dc=example.
        /// </summary>
        internal static string DomainRoot(string domain)
        {
            return "dc=" + domain.Replace(".", ",dc=");
        }

        /// <summary>
        /// Connects and binds as the account whose sAMAccountName is userName; see BindAs.
        /// </summary>
        internal static void Bind(string host, int port, bool ssl, string userName, string password)
        {
            using (LdapDirectory directory = new LdapDirectory(host, port, ssl))
            {
                directory.BindAs(host, userName, password);
            }
        }

        /// <summary>
        /// Finds the entry whose sAMAccountName is userName from the domain's root and binds with its
        /// DN and the password. Throws an LdapResultException, InvalidCredentials for an unknown user
        /// or a wrong or empty password (a bind without password would be anonymous).
        /// </summary>
        internal void BindAs(string domain, string userName, string password)
        {
            List<LdapEntry> found = Search(DomainRoot(domain), ScopeSubtree, Equal("sAMAccountName", userName), "1.1");
            if (found.Count == 0 || string.IsNullOrEmpty(password))
            {
                throw new LdapResultException(LdapResultException.InvalidCredentials, "Invalid credentials");
            }
            Bind(found[0].DN, password);
        }

        /// <summary>
        /// A simple bind with the DN and password; throws an LdapResultException when it is refused.
        /// </summary>
        internal void Bind(string dn, string password)
        {
            Send(0x60, Integer(3), OctetString(dn), Element(0x80, Encoding.UTF8.GetBytes(password)));
            CheckResult(Receive().Value);
        }

        /// <summary>
        /// The entries under searchBase (itself only for ScopeBase) that match the filter, with the
        /// attributes named, or all of them when none is named.
        /// </summary>
        internal List<LdapEntry> Search(string searchBase, int scope, byte[] filter, params string[] attributes)
        {
            Send(0x63, OctetString(searchBase), Element(0x0a, (byte)scope), Element(0x0a, 0), Integer(0), Integer(0),
                Element(0x01, 0), filter, Element(0x30, attributes.Select(OctetString).ToArray()));
            List<LdapEntry> entries = new List<LdapEntry>();
            while (true)
            {
                KeyValuePair<byte, byte[]> response = Receive();
                if (response.Key == 0x65)
                {
                    CheckResult(response.Value);
                    return entries;
                }
                if (response.Key == 0x64)
                {
                    List<byte[]> parts = Children(response.Value);
                    LdapEntry entry = new LdapEntry(Encoding.UTF8.GetString(parts[0]));
                    foreach (byte[] attribute in Children(parts[1]))
                    {
                        List<byte[]> typeAndValues = Children(attribute);
                        entry.Attributes[Encoding.UTF8.GetString(typeAndValues[0])] =
                            Children(typeAndValues[1]).Select(value => Encoding.UTF8.GetString(value)).ToArray();
                    }
                    entries.Add(entry);
                }
            }
        }

        internal static byte[] And(params byte[][] filters)
        {
            return Element(0xa0, filters);
        }

        internal static byte[] Or(params byte[][] filters)
        {
            return Element(0xa1, filters);
        }

        internal static byte[] Not(byte[] filter)
        {
            return Element(0xa2, filter);
        }

        internal static byte[] Equal(string attribute, string value)
        {
            return Element(0xa3, OctetString(attribute), OctetString(value));
        }

        internal static byte[] Present(string attribute)
        {
            return Element(0x87, Encoding.UTF8.GetBytes(attribute));
        }

        /// <summary>
        /// Unbinds and closes the connection.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Send(0x42);
            }
            catch (IOException)
            {
            }
            _stream.Dispose();
            _client.Close();
        }

        private void Send(byte operation, params byte[][] parts)
        {
            byte[] message = Element(0x30, Integer(++_messageId), Element(operation, parts));
            _stream.Write(message, 0, message.Length);
            _stream.Flush();
        }

        /// <summary>
        /// The next response's operation: its tag and content.
        /// </summary>
        private KeyValuePair<byte, byte[]> Receive()
        {
            ReadByte();
            int length = ReadLength(ReadByte);
            byte[] message = new byte[length];
            for (int read = 0; read < length;)
            {
                int got = _stream.Read(message, read, length - read);
                if (got <= 0)
                {
                    throw new IOException("The directory closed the connection");
                }
                read += got;
            }
            int position = 0;
            ReadElement(message, ref position);
            byte operation = message[position];
            return new KeyValuePair<byte, byte[]>(operation, ReadElement(message, ref position));
        }

        private int ReadByte()
        {
            int value = _stream.ReadByte();
            if (value < 0)
            {
                throw new IOException("The directory closed the connection");
            }
            return value;
        }

        /// <summary>
        /// A BER length, short or long form, from its bytes in turn.
        /// </summary>
        private static int ReadLength(Func<int> nextByte)
        {
            int length = nextByte();
            if (length > 0x80)
            {
                int count = length & 0x7f;
                length = 0;
                for (int i = 0; i < count; i++)
                {
                    length = (length << 8) | nextByte();
                }
            }
            return length;
        }

        /// <summary>
        /// Throws unless an LDAPResult's code is success.
        /// </summary>
        private static void CheckResult(byte[] result)
        {
            List<byte[]> parts = Children(result);
            int code = parts[0].Aggregate(0, (value, b) => (value << 8) | b);
            if (code != 0)
            {
                throw new LdapResultException(code, Encoding.UTF8.GetString(parts[2]));
            }
        }

        private static List<byte[]> Children(byte[] content)
        {
            List<byte[]> children = new List<byte[]>();
            for (int position = 0; position < content.Length;)
            {
                children.Add(ReadElement(content, ref position));
            }
            return children;
        }

        /// <summary>
        /// The content of the BER element at position, which moves past it.
        /// </summary>
        private static byte[] ReadElement(byte[] data, ref int position)
        {
            int next = position + 1;
            int length = ReadLength(() => data[next++]);
            position = next;
            byte[] content = new byte[length];
            Array.Copy(data, position, content, 0, length);
            position += length;
            return content;
        }

        private static byte[] Element(byte tag, params byte[] content)
        {
            List<byte> element = new List<byte> { tag };
            if (content.Length < 0x80)
            {
                element.Add((byte)content.Length);
            }
            else
            {
                byte[] length = BitConverter.GetBytes(content.Length).Reverse().SkipWhile(b => b == 0).ToArray();
                element.Add((byte)(0x80 | length.Length));
                element.AddRange(length);
            }
            element.AddRange(content);
            return element.ToArray();
        }

        private static byte[] Element(byte tag, params byte[][] parts)
        {
            return Element(tag, parts.SelectMany(part => part).ToArray());
        }

        private static byte[] Integer(int value)
        {
            List<byte> bytes = BitConverter.GetBytes(value).Reverse().ToList();
            while (bytes.Count > 1 && bytes[0] == 0 && bytes[1] < 0x80)
            {
                bytes.RemoveAt(0);
            }
            return Element(0x02, bytes.ToArray());
        }

        private static byte[] OctetString(string value)
        {
            return Element(0x04, Encoding.UTF8.GetBytes(value));
        }
    }
}
