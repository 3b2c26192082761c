/*
 * Describes one debriefing target that the startup wizard can show: its name, type, tip text, host
 * name and IPv4 addresses, an icon chosen by type, and a command that raises SelectEvent.
 * CompareTo puts entries that have a SortOrder first, in ascending order, and sorts the rest by
 * display name. TryResolveManualAddress fills IpList, and sometimes Address, from Hostname.
 * CheckConnection treats SimViewServer entries as reachable and asks Client for a status in every
 * other case. The host program assigns the two static delegates.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using AVS2;
using ObsaVex;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
  public class Debriefing : IComparable<Debriefing>
  {
    /// <summary>
    /// Raw tip without the comment; the Tip getter adds Comment in front of it when Comment is
    /// present.
    /// </summary>
    private string tip;
    /// <summary>
    /// -1 means no position has been recorded; CompareTo sorts such entries after all positioned
    /// ones.
    /// </summary>
    public int SortOrder = -1;

    /// <summary>
    /// XmlSerializer needs this parameterless constructor; unlike the full one, it leaves IsEnabled
    /// false and Address null.
    /// </summary>
    public Debriefing()
    {
      CanConnect = true;
    }

    public Debriefing(string name, DebriefingType type, string comment, string tip, string hostname, List<IPAddress> IPList)
    {
      Name = name;
      Type = type;
      Comment = comment;
      Tip = tip;
      Hostname = hostname;
      IpList = IPList;
      // Starts empty; TryResolveManualAddress replaces it only when Hostname parses as an IP
      // literal.
      Address = "";
      CanConnect = true;
      IsEnabled = true;
    }

    /// <summary>
    /// Both versions are XmlIgnore, so XmlSerializer does not write them.
    /// </summary>
    public Debriefing(string name, DebriefingType type, string comment, string tip, string hostname, List<IPAddress> IPList, Version version, Version interfaceVersion)
      : this(name, type, comment, tip, hostname, IPList)
    {
      Version = version;
      InterfaceVersion = interfaceVersion;
    }

    /// <summary>
    /// Set by the program that hosts the wizard: whether a debriefing client can be reached, and how to launch one.
    /// </summary>
    public static Func<bool> IsDebriefingClientAvailable;
    public static Func<Debriefing, bool, bool> LaunchDebriefingClient;

    [XmlIgnore]
    public Version Version { get; set; }
    [XmlIgnore]
    public Version InterfaceVersion { get; set; }
    public bool IsManualWithName { get; set; }

    public bool IsEnabled { get; set; }
    public bool IsLocal { get; set; }


    [XmlIgnore]
    private bool IsListenerAttached { get; set; }


    /// <summary>
    /// Non-empty only for a SessionViewer on this computer; every other case yields an empty
    /// string.
    /// </summary>
    [XmlIgnore]
    public string Location
    {
      get
      {
        if (Type == DebriefingType.SessionViewer)
        {
          if (!IsLocal)
          {
            return "";
          }
          return ElteNo.Properties.Resources.DebriefingSystemOnThisComputer;
        }
        return "";
      }
    }

    [XmlIgnore]
    public string Tip
    {
      get
      {
        if (!String.IsNullOrEmpty(Comment))
        {
          // Example: Comment "Lab" and tip "Click" give "Lab\nClick".
          return string.Format("{0}\n{1}", Comment, tip);
        }
        return tip;
      }
      // Private, so only the constructor sets the raw tip.
      private set
      {
        if (tip == value) return;
        tip = value;
      }
    }

    public string Address { get; set; }

    [XmlIgnore]
    public List<IPAddress> IpList { get; set; }
    public string Hostname { get; set; }

    public BitmapImage ImageSource
    {
      get
      {
        return GetImageSourceByDebriefingType(Type);
      }
    }

    /// <summary>
    /// Any type other than SessionViewer or SimViewServer falls back to the transparent icon; a new
    /// BitmapImage is built on each read of ImageSource.
    /// </summary>
    private static BitmapImage GetImageSourceByDebriefingType(DebriefingType type)
    {
      string iconString = "Resources\\debriefing_transparent.png";
      if (type == DebriefingType.SessionViewer)
      {
        iconString = "Resources\\debriefing_sessionviewer.png";
      }
      else if (type == DebriefingType.SimViewServer)
      {
        iconString = "Resources\\debriefing_simviewserver.png";
      }

      BitmapImage src = new BitmapImage();
      src.BeginInit();
      src.UriSource = new Uri(iconString, UriKind.Relative);
      src.EndInit();
      return src;
    }

    public bool CanConnect { get; set; }

    public string TypeDescription
    {
      get
      {
        return Tools.GetDescription(Type);
      }
    }

    public DebriefingType Type { get; set; }
    public string Name { get; set; }
    public bool IsManual { get; set; }
    public string Comment { get; set; }

    public string DisplayName
    {
      get
      {
        return Name;
      }
    }

    public event Action<Debriefing> SelectEvent;
    private void Select()
    {
      if (SelectEvent != null)
      {
        SelectEvent.Invoke(this);
      }
    }

    public ICommand SelectCommand
    {
      // A new command is returned on each read; it has no predicate, so it can always execute.
      get { return new RelayCommand(o => Select()); }
    }

    /// <summary>
    /// Example: SortOrder 2 against -1 gives -1 (this entry first), 2 against 5 compares the
    /// numbers, and -1 against -1 compares DisplayName; other must not be null.
    /// </summary>
    public int CompareTo(Debriefing other)
    {
      if (SortOrder != -1 && other.SortOrder == -1)
      {
        return -1;
      }
      if (SortOrder == -1 && other.SortOrder != -1)
      {
        return 1;
      }
      if (SortOrder != -1 && other.SortOrder != -1)
      {
        return SortOrder.CompareTo(other.SortOrder);
      }
      return DisplayName.CompareTo(other.DisplayName);
    }

    internal bool CheckConnection()
    {
      // SimViewServer entries count as reachable without sending any request.
      if (Type == DebriefingType.SimViewServer)
      {
        return true;
      }

      Log.Info("Trying to get status from Session Viewer at '{0}'", Address);
      // Any non-null status counts as reachable; the content of the status is not inspected.
      var s = Client.GetStatus(false, false, FilterType.None);
      if (s == null)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// An IP literal is used as is and also becomes Address; a host name goes through DNS, and only
    /// IPv4 (InterNetwork) results are kept, with Address left unchanged.
    /// </summary>
    public void TryResolveManualAddress()
    {
      IPAddress address;
      if (IPAddress.TryParse(Hostname, out address))
      {
        IpList = new List<IPAddress>();
        IpList.Add(address);
        Address = Hostname;
        return;
      }

      // GetHostEntry is the call that throws, so on a DNS failure IpList keeps its previous value
      // and no error reaches the caller.
      try
      {
        IPHostEntry entry = Dns.GetHostEntry(Hostname);
        IPAddress[] addressList = entry.AddressList;
        IpList = new List<IPAddress>();
        foreach (IPAddress ipAddress in addressList)
        {
          if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
          {
            IpList.Add(ipAddress);
          }
        }
      }
      catch (Exception)
      {
      }
    }

  }
}
