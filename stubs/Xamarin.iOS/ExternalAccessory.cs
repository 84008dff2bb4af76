/*
 * Stand-in for the ExternalAccessory part of the iOS SDK and for the accessory itself, a device
 * this machine lacks. The setting LIVECAPTURE_ACCESSORIES lists the connected accessories as
 * "name|protocol|file" entries split by ';'. A session's input stream delivers the file's bytes
 * as the answer to each write of the app, and everything written is recorded; it has no
 * protocol logic of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Foundation;

namespace ExternalAccessory
{
    public class EAAccessory : NSObject
    {
        public string Name { get; internal set; }
        public string[] ProtocolStrings { get; internal set; }
        public string SerialNumber { get; internal set; }
        internal string DataFile { get; set; }
        public List<byte> Written { get; } = new List<byte>();
    }

    public class EAAccessoryManager : NSObject
    {
        public static EAAccessoryManager SharedAccessoryManager { get; } = new EAAccessoryManager();
        private readonly Dictionary<string, EAAccessory> known = new Dictionary<string, EAAccessory>();

        public EAAccessory[] ConnectedAccessories
        {
            get
            {
                var entries = (Environment.GetEnvironmentVariable("LIVECAPTURE_ACCESSORIES") ?? "")
                    .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Split('|')).Where(p => p.Length == 3);
                lock (known)
                    return entries.Select((p, i) =>
                    {
                        string key = string.Join("|", p);
                        if (!known.TryGetValue(key, out var accessory))
                            known[key] = accessory = new EAAccessory { Name = p[0], ProtocolStrings = new[] { p[1] }, DataFile = p[2], SerialNumber = $"SN{i + 1:D4}" };
                        return accessory;
                    }).ToArray();
            }
        }
    }


    public class EASession : NSObject
    {
        public EASession(EAAccessory accessory, string protocol)
        {
            if (!accessory.ProtocolStrings.Contains(protocol))
                throw new ArgumentException("protocol not supported by the accessory");
            Accessory = accessory;
            InputStream = new NSInputStream();
            OutputStream = new NSOutputStream();
            OutputStream.Written += data =>
            {
                lock (accessory.Written) accessory.Written.AddRange(data);
                if (File.Exists(accessory.DataFile))
                    InputStream.Deliver(File.ReadAllBytes(accessory.DataFile));
            };
        }

        public EAAccessory Accessory { get; }
        public NSInputStream InputStream { get; }
        public NSOutputStream OutputStream { get; }
    }
}
