/*
 * Represents a device endpoint as a parsed IP address with optional netmask and domain strings.
 * The Hashtable constructor reads the "address", "netmask" and "domain" keys that ToHashtable
 * writes, so a target can round-trip through a table. Its single-Hashtable signature is the
 * constructor shape AdaptorFactory.GetTarget looks up by reflection.
 */
using System;
using System.Collections;
using System.Net;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors
{
    public class Target
    {
        protected IPAddress Address;
        private string netmask;
        private string domain;

        /*
        * Constructor for Target
        *
        * @param targetinfo  
        * 
        */

        public Target(Hashtable targetinfo)
        {
            if (targetinfo == null)
            {
                throw new System.ArgumentException("targetinfo parameter is null.");
            }
            string hostAddr = (string)targetinfo["address"];
            if (hostAddr == null)
            {
                throw new System.ArgumentException("address is null.");
            }
            // IPAddress.Parse throws FormatException for text that is not an IPv4 or IPv6 literal;
            // host names are not resolved.
            this.Address = IPAddress.Parse(hostAddr);
            this.netmask = (string)targetinfo["netmask"];
            this.domain = (string)targetinfo["domain"];
        }

        public Target()
        {
            this.Address = IPAddress.Parse("127.0.0.1");
        }

        public virtual String HostAddress
        {
            get => this.Address.ToString();
        }

        public virtual String Netmask
        {
            get => this.netmask;
            set => this.netmask = value;
        }

        public virtual String Domain
        {
            get => this.domain;
            set => this.domain = value;
        }

        public virtual IPAddress InetAddress
        {
            get => this.Address;
        }

        public void SetAddress(string host)
        {
            if (host == null)
            {
                throw new System.ArgumentException("Given host is null.");
            }
            this.Address = IPAddress.Parse(host);
        }

        /// <summary>
        /// Both constructors set Address, so the null check only matters for subclasses that assign
        /// the protected field. A null netmask or domain is left out rather than stored.
        /// </summary>
        public virtual Hashtable ToHashtable()
        {
            Hashtable ht = Hashtable.Synchronized(new Hashtable());
            if (this.Address != null)
            {
                ht["address"] = this.Address.ToString();
                if (this.domain != null)
                    ht["domain"] = this.domain;
                if (this.netmask != null)
                    ht["netmask"] = this.netmask;
            }
            return ht;
        }

        /// <summary>
        /// Shallow copy: the IPAddress instance is shared, and SetAddress on either copy assigns a
        /// new one rather than changing it.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
