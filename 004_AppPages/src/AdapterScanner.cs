/*
 * Lists the machine's network interfaces and turns each one that is up, is not loopback and has an
 * IPv4 address into an AdapterInfo with a category and a description. GetAdapters drives this: for
 * each interface it wraps it in an InterfaceHolder, classifies it with ClassifyInterface, takes
 * its first IPv4 unicast address, applies the filter, and builds an AdapterInfo. The AdapterInfo
 * constructor then picks a Description from the category. The adapter methods are static and share
 * no state with the WebFetcher instance, which is built from a URL with cookies turned on.
 */
using System;

using Interop;

namespace App.Pages
{
    internal partial class AdapterScanner : WebFetcher
    {

        internal sealed partial class InterfaceBinding
        {

            public ResourceLocator Owner;
            public InterfaceHolder Category;

            /// <summary>
            /// Stores both references as given, with no null checks.
            /// </summary>
            public InterfaceBinding(ResourceLocator owner, InterfaceHolder category)
            {
                this.Category = category;
                this.Owner = owner;
            }
        }

        public enum InterfaceCategory
        {
            Unknown = 0,
            Ethernet = 1,
            Wireless = 2,
            Tunnel = 3,
            Virtual = 4,
            Wired = 5,
            Cellular = 6,
            Bridge = 7
        }

        public sealed partial class AdapterInfo
        {

            public string Address;
            public string Id;
            public string Name;
            public InterfaceCategory Kind;
            public string Description;

            /// <summary>
            /// The id is turned into text with ToString, so a null id throws
            /// NullReferenceException. Description is set only for Unknown, Wireless, Ethernet and
            /// Wired; for Tunnel, Virtual, Cellular and Bridge it stays null.
            /// </summary>
            public AdapterInfo(string address, object id, string name, InterfaceCategory kind)
            {
                this.Address = address;
                this.Id = id.ToString();
                this.Name = name;
                this.Kind = kind;
                if (this.Kind == InterfaceCategory.Unknown)
                {
                    this.Description = Dispatcher.StringTable.DecodeName(4, 450918251, null, null);
                }
                else if (this.Kind == InterfaceCategory.Wireless)
                {
                    this.Description = StringHelper.DecodeCachedString(null, '±', 649109514, 2);
                }
                else if (this.Kind == InterfaceCategory.Ethernet)
                {
                    this.Description = StringDecoder.LookupSecondary(8, 1186527869, 27);
                }
                else if (this.Kind == InterfaceCategory.Wired)
                {
                    this.Description = Dispatcher.StringTable.DecodeLabel(2, 'ò', 9, 1054163957);
                }
            }
        }

        internal static Resource Tracer = EndpointParser.ConvertFromString(StringDecoder2.DecodeString(1479465560, 3, typeof(MainPage2.SharedHandlers)), 20, 'E');

        internal static readonly int FirstCode = 200;
        internal static readonly int SecondCode = 206;
        internal static readonly int ThirdCode = 301;
        internal static readonly int FourthCode = 302;
        internal static readonly int FifthCode = 303;

        public AdapterScanner(string url) : base(url)
        {
            // Cookies are turned on here, so every new scanner starts with cookie handling
            // enabled.
            SetUseCookies(true);
        }

        /// <summary>
        /// Starts from Wired and replaces it only for listed types. Wireless80211 becomes Ethernet,
        /// and the five Ethernet-family types become Unknown. Any other type, such as Loopback or
        /// Tunnel, stays Wired. For example, a GigabitEthernet interface returns Unknown, and
        /// AdapterInfo then gives it the Unknown description.
        /// </summary>
        internal static InterfaceCategory ClassifyInterface(InterfaceHolder holder)
        {
            System.Net.NetworkInformation.NetworkInterface networkInterface = holder.Interface;
            InterfaceCategory category = InterfaceCategory.Wired;
            if (networkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)
            {
                category = InterfaceCategory.Ethernet;
            }
            else if (networkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet)
            {
                category = InterfaceCategory.Unknown;
            }
            else if (networkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet3Megabit)
            {
                category = InterfaceCategory.Unknown;
            }
            else if (networkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetFx)
            {
                category = InterfaceCategory.Unknown;
            }
            else if (networkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetT)
            {
                category = InterfaceCategory.Unknown;
            }
            else if (networkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.GigabitEthernet)
            {
                category = InterfaceCategory.Unknown;
            }
            return category;
        }

        /// <summary>
        /// Get all interfaces that are up, are not loopback, and have an IPv4 address
        /// assigned.
        /// </summary>
        internal static ItemList<AdapterInfo> GetAdapters()
        {
            // A new list is built on each call and comes back empty when no interface passes the
            // filter.
            ItemList<AdapterInfo> adapters = new ItemList<AdapterInfo>();
            foreach (System.Net.NetworkInformation.NetworkInterface networkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                String address = null;
                // Classification runs before the filter, so it also runs for interfaces that are
                // dropped later.
                InterfaceCategory category = ClassifyInterface(new InterfaceHolder(networkInterface));
                // Only the first IPv4 address, in the order the properties list them, is kept.
                // IPv6 addresses are skipped, so an interface with only IPv6 addresses leaves
                // address null and is left out.
                foreach (System.Net.NetworkInformation.UnicastIPAddressInformation unicast in networkInterface.GetIPProperties().UnicastAddresses)
                {
                    if (unicast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        address = unicast.Address.ToString();
                        break;
                    }
                }
                if (address != null && networkInterface.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && networkInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback)
                {
                    AdapterInfo info = new AdapterInfo(address, networkInterface.Id, networkInterface.Name, category);
                    adapters.Add(info);
                }
            }
            return adapters;
        }

        /// <summary>
        /// Returns 0 for every holder without reading its argument.
        /// </summary>
        public static int GetRank(InterfaceHolder holder)
        {
            return 0;
        }
    }
}
