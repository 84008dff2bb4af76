/*
 * Stand-in for the Foundation part of the iOS SDK, which this machine lacks: only the members the
 * app calls. NSUserDefaults keeps its values in a text file (the LIVECAPTURE_DEFAULTS
 * environment setting names it; by default a file in the user's home) so they survive a restart.
 * The streams hand their bytes to the stand-in accessory in ExternalAccessory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Foundation
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) => Name = name;
        public string Name { get; }
    }

    public class NSObject : IDisposable
    {
        public virtual void Dispose() { }
    }

    public class NSString : NSObject
    {
        public NSString(string value) => Value = value;
        public string Value { get; }
        public override string ToString() => Value;
    }

    public enum NSSearchPathDirectory { DocumentDirectory = 9 }

    public enum NSSearchPathDomain { User = 1 }

    /// <summary>
    /// The app's Documents folder, in place of its sandbox: under the folder that LIVECAPTURE_HOME
    /// names, by default ~/.livecapture.
    /// </summary>
    public static class NSSearchPath
    {
        public static string[] GetDirectories(NSSearchPathDirectory directory, NSSearchPathDomain domainMask, bool expandTilde = true) =>
            new[] { System.IO.Path.Combine(Environment.GetEnvironmentVariable("LIVECAPTURE_HOME") ??
                System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".livecapture"), "Documents") };
    }

    public class NSLocale : NSObject
    {
        public static NSLocale CurrentLocale { get; } = new NSLocale();
        public string LocaleIdentifier => System.Globalization.CultureInfo.CurrentCulture.Name.Replace('-', '_');
    }

    /// <summary>
    /// The vendor id: kept in NSUserDefaults so it stays the same across runs, as on a device.
    /// </summary>
    public class NSUuid : NSObject
    {
        public string AsString()
        {
            var defaults = NSUserDefaults.StandardUserDefaults;
            string id = defaults.StringForKey("UIDevice.IdentifierForVendor");
            if (id == null)
            {
                defaults.SetString(id = Guid.NewGuid().ToString().ToUpperInvariant(), "UIDevice.IdentifierForVendor");
                defaults.Synchronize();
            }
            return id;
        }
    }

    public class NSDictionary : NSObject { }

    public class NSUrl : NSObject
    {
        private NSUrl(string text) => AbsoluteString = text;
        public string AbsoluteString { get; }
        public static NSUrl FromString(string text) => Uri.IsWellFormedUriString(text, UriKind.Absolute) ? new NSUrl(text) : null;
        public override string ToString() => AbsoluteString;
    }

    public class NSMutableData : NSObject
    {
        private readonly List<byte> bytes = new List<byte>();
        // Locked: the input stream stand-in appends from a worker thread while the app clears or reads.
        public void AppendBytes(byte[] data) { lock (bytes) bytes.AddRange(data); }
        public void SetLength(nuint length) { lock (bytes) bytes.RemoveRange((int)length, bytes.Count - (int)length); }
        public nuint Length { get { lock (bytes) return (nuint)bytes.Count; } }
        public byte[] ToArray() { lock (bytes) return bytes.ToArray(); }
    }

    /// <summary>
    /// Values live in memory and are written to the file, one "key=value" line each, on
    /// Synchronize; the file is read when StandardUserDefaults is first asked for.
    /// </summary>
    public class NSUserDefaults : NSObject
    {
        private static NSUserDefaults standard;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly string file;

        private NSUserDefaults(string file)
        {
            this.file = file;
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file).Where(l => l.Contains("=")))
                    values[Uri.UnescapeDataString(line.Substring(0, line.IndexOf('=')))] = Uri.UnescapeDataString(line.Substring(line.IndexOf('=') + 1));
        }

        public static string FilePath => Environment.GetEnvironmentVariable("LIVECAPTURE_DEFAULTS") ??
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".livecapture-defaults");

        public static NSUserDefaults StandardUserDefaults => standard ?? (standard = new NSUserDefaults(FilePath));

        public void SetBool(bool value, string key) => values[key] = value.ToString();
        public void SetInt(nint value, string key) => values[key] = value.ToString();
        public void SetString(string value, string key) { if (value == null) values.Remove(key); else values[key] = value; }
        public bool BoolForKey(string key) => values.TryGetValue(key, out var v) && bool.TryParse(v, out var b) && b;
        public nint IntForKey(string key) => values.TryGetValue(key, out var v) && long.TryParse(v, out var i) ? (nint)i : 0;
        public string StringForKey(string key) => values.TryGetValue(key, out var v) ? v : null;

        public bool Synchronize()
        {
            File.WriteAllLines(file, values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            return true;
        }
    }

    public enum NSStreamEvent
    {
        NoEvent = 0,
        OpenCompleted = 1,
        HasBytesAvailable = 2,
        HasSpaceAvailable = 4,
        ErrorOccurred = 8,
        EndEncountered = 16
    }

    public enum NSStreamStatus { NotOpen, Opening, Open, Reading, Writing, AtEnd, Closed, Error }

    public class NSRunLoop : NSObject
    {
        public static NSRunLoop Main { get; } = new NSRunLoop();
        public static NSRunLoop Current => Main;
        public static NSString NSDefaultRunLoopMode { get; } = new NSString("kCFRunLoopDefaultMode");
    }

    public class NSStreamDelegate : NSObject
    {
        public virtual void HandleEvent(NSStream theStream, NSStreamEvent streamEvent) { }
    }

    public abstract class NSStream : NSObject
    {
        public NSStreamDelegate Delegate { get; set; }
        public NSStreamStatus Status { get; protected set; } = NSStreamStatus.NotOpen;
        public virtual void Open() { Status = NSStreamStatus.Open; Raise(NSStreamEvent.OpenCompleted); }
        public virtual void Close() => Status = NSStreamStatus.Closed;
        public void Schedule(NSRunLoop aRunLoop, NSString mode) { }
        public void RemoveFromRunLoop(NSRunLoop aRunLoop, NSString mode) { }
        protected void Raise(NSStreamEvent streamEvent) => Delegate?.HandleEvent(this, streamEvent);
    }

    /// <summary>
    /// Delivers the bytes it is handed, raising HasBytesAvailable from a worker thread as the run
    /// loop would, again after each read while bytes are left.
    /// </summary>
    public class NSInputStream : NSStream
    {
        private readonly Queue<byte> pending = new Queue<byte>();

        public void Deliver(byte[] data)
        {
            lock (pending)
                foreach (var b in data) pending.Enqueue(b);
            if (Status == NSStreamStatus.Open)
                System.Threading.Tasks.Task.Run(() =>
                {
                    int left;
                    do { left = Pending; Raise(NSStreamEvent.HasBytesAvailable); }
                    while (Status == NSStreamStatus.Open && Pending > 0 && Pending < left);
                });
        }

        private int Pending { get { lock (pending) return pending.Count; } }

        public nint Read(byte[] buffer, nuint len)
        {
            lock (pending)
            {
                int count = Math.Min((int)len, pending.Count);
                for (int i = 0; i < count; i++) buffer[i] = pending.Dequeue();
                return count;
            }
        }
    }

    /// <summary>
    /// Hands every byte written to whoever listens (the stand-in accessory records them).
    /// </summary>
    public class NSOutputStream : NSStream
    {
        public event Action<byte[]> Written;
        public bool HasSpaceAvailable() => Status == NSStreamStatus.Open;

        public override void Open()
        {
            base.Open();
            Raise(NSStreamEvent.HasSpaceAvailable);
        }

        public nint Write(byte[] buffer, int offset, nuint len)
        {
            var data = buffer.Skip(offset).Take((int)len).ToArray();
            Written?.Invoke(data);
            return data.Length;
        }
    }
}
