/*
 * Keeps a process-wide catalogue of X-ray images, read from an XML file in the user's patients
 * directory, and picks the images to show for given pathology IDs and patient state. The single
 * instance is built on first use of the class. It validates the file against its DTD, using a
 * resolver that finds the DTD beside the file, and parses the file only if it is valid. Parsing
 * groups each xray entry under a Condition by pathology ID and puts the image path under an age
 * folder. For each ID, getImages keeps the images that fit the patient's tubes, or else those
 * closest in age, and returns them sorted by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using ElteNo.Properties;
using ObsaVex;
using NetClientLib;
using NetDataLib;

namespace ElteNo
{
  public sealed class XRayManager
  {
    private const string DEFAULT_PATIENT = "xrays.xml";
    /// <summary>
    /// Created when the class is first used. The constructor catches every exception, so a failed
    /// load still yields an instance; that instance's list stays null when validation fails or
    /// something throws before initXML runs.
    /// </summary>
    private static readonly XRayManager instance = new XRayManager();
    /// <summary>
    /// Shared between isValidXML and ValidationCallBack: isValidXML sets it true before reading,
    /// and the callback clears it on a validation error, which ends the read loop.
    /// </summary>
    private static volatile bool isValidXMLControl = true;
    private static string invalidXMLErrorMessage = "";
    /// <summary>
    /// Instance field initializers run before the constructor body, so this path is fixed before
    /// validation and loading use it.
    /// </summary>
    private string DEFAULT_FILE = FolderManager.get().getUserPatientsDirectory() + "\\xrays.xml";
    private ParameterMaker pm;
    /// <summary>
    /// Null until initXML runs; after that it holds one Condition per pathology ID, each with its
    /// images in file order.
    /// </summary>
    private LinkedList<XRayManager.Condition> xrayList;

    private XRayManager()
    {
      try
      {
        this.pm = ParameterMaker.sGet();
        // Loading happens only after the whole file validates; otherwise a message is shown and
        // the list stays null, and getImages then answers with an empty array.
        if (XRayManager.isValidXML(this.DEFAULT_FILE))
          this.initXML();
        else
          MessageBox.Show(string.Format(Resources.XMLDidNotValidateFormat, this.DEFAULT_FILE), Resources.ERROR_INVALID_XML);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
    }

    public static XRayManager get()
    {
      return XRayManager.instance;
    }

    /// <summary>
    /// imageIDs is a semicolon-separated list of pathology IDs; the four flags say which tubes the
    /// patient currently has in place.
    /// </summary>
    public XRayManager.ImageStruct[] getImages(string imageIDs, int patientAge, bool intubation, bool chesttuberight, bool chesttubeleft, bool nasogastrictube)
    {
      if (this.xrayList == null)
        return new XRayManager.ImageStruct[0];
      // A single trailing semicolon is dropped, so "3;7;" splits into two IDs instead of leaving
      // an empty last item that Convert.ToInt16 would reject.
      string s = imageIDs.Trim();
      if (s.EndsWith(";"))
        s = s.Substring(0, s.Length - 1);
      if (s == "")
        return new XRayManager.ImageStruct[0];
      string[] ids = s.Split(';');
      // The SortedList removes duplicate IDs and orders them ascending, so "7;3;7" is processed as
      // 3 and then 7; a non-numeric or out-of-range entry makes Convert.ToInt16 throw out of this
      // method.
      SortedList<short, short> idSet = new SortedList<short, short>();
      for (int index = 0; index < ids.Length; ++index)
      {
        short id = Convert.ToInt16(ids[index]);
        if (!idSet.ContainsKey(id))
          idSet.Add(id, id);
      }
      LinkedList<XRayManager.ImageStruct> selectedImages = new LinkedList<XRayManager.ImageStruct>();
      foreach (KeyValuePair<short, short> idEntry in idSet)
      {
        // Reset for each ID, so the first eligible image with an age gap under 999 becomes the
        // first pick.
        int bestAgeDistance = 999;
        LinkedListNode<XRayManager.Condition> conditionNode = this.xrayList.First;
        // Once an image showing a placed tube is found for this ID, age stops mattering: picks is
        // cleared once, and from then on only placed-tube images are added.
        bool tubeMatchFound = false;
        LinkedList<XRayManager.ImageStruct> picks = new LinkedList<XRayManager.ImageStruct>();
        for (int index1 = 0; index1 < this.xrayList.Count; ++index1)
        {
          if ((int) conditionNode.Value.ID == (int) idEntry.Key)
          {
            LinkedListNode<XRayManager.ImageStruct> imageNode = conditionNode.Value.Image.First;
            for (int index2 = 0; index2 < conditionNode.Value.Image.Count; ++index2)
            {
              // showsPlacedTube marks that the image shows a tube that is placed; showsMissingTube
              // marks that it shows a tube that is not placed, which rules the image out.
              bool showsPlacedTube = false;
              bool showsMissingTube = false;
              foreach (string intervention in imageNode.Value.InterventionList)
              {
                // Only the four tube interventions affect the choice; the other names, and any
                // unlisted value, leave both flags unchanged. An image that lists one placed and
                // one unplaced tube is still excluded, because the missing-tube check below comes
                // first.
                switch (intervention)
                {
                  case "12lead":
                    break;
                  case "3lead":
                    break;
                  case "chesttuberight":
                    if (chesttuberight)
                    {
                      showsPlacedTube = true;
                      break;
                    }
                    showsMissingTube = true;
                    break;
                  case "chesttubeleft":
                    if (chesttubeleft)
                    {
                      showsPlacedTube = true;
                      break;
                    }
                    showsMissingTube = true;
                    break;
                  case "intubation":
                    if (intubation)
                    {
                      showsPlacedTube = true;
                      break;
                    }
                    showsMissingTube = true;
                    break;
                  case "nasogastric":
                    if (nasogastrictube)
                    {
                      showsPlacedTube = true;
                      break;
                    }
                    showsMissingTube = true;
                    break;
                  case "none":
                    break;
                  case "pacemaker":
                    break;
                }
              }
              if (!showsMissingTube)
              {
                if (showsPlacedTube && !tubeMatchFound)
                {
                  tubeMatchFound = true;
                  picks.Clear();
                }
                // Images are compared by Src, so a given file appears at most once among the picks
                // for an ID.
                bool isNewPick = true;
                LinkedListNode<XRayManager.ImageStruct> pickNode = picks.First;
                for (int index3 = 0; index3 < picks.Count; ++index3)
                {
                  if (pickNode.Value.Src == imageNode.Value.Src)
                    isNewPick = false;
                  pickNode = pickNode.Next;
                }
                if (isNewPick)
                {
                  if (tubeMatchFound)
                  {
                    if (showsPlacedTube)
                      picks.AddLast(imageNode.Value);
                  }
                  else
                  {
                    // Example: with patientAge 30 and tube-free images aged 25, 35 and 50, the
                    // image aged 25 sets the distance to 5, the one aged 35 ties and is added, and
                    // the one aged 50 (distance 15) is ignored.
                    int ageDistance = Math.Abs(imageNode.Value.PatientAge - patientAge);
                    if (ageDistance < bestAgeDistance)
                    {
                      picks.Clear();
                      bestAgeDistance = ageDistance;
                      picks.AddLast(imageNode.Value);
                    }
                    else if (ageDistance == bestAgeDistance)
                      picks.AddLast(imageNode.Value);
                  }
                }
              }
              imageNode = imageNode.Next;
            }
          }
          conditionNode = conditionNode.Next;
        }
        // Picks for different IDs are appended without a Src check, so the same file can appear
        // once for each ID that lists it.
        foreach (XRayManager.ImageStruct imageStruct in picks)
          selectedImages.AddLast(imageStruct);
      }
      XRayManager.ImageStruct[] array = new XRayManager.ImageStruct[selectedImages.Count];
      selectedImages.CopyTo(array, 0);
      // The final order is by Name, compared without regard to case, not by ID or age.
      Array.Sort(array, new XRayManager.XraySortClass());
      return array;
    }

    /// <summary>
    /// DTD processing is enabled and goes through LocalXmlResolver, so a DOCTYPE naming a relative
    /// DTD is looked up in the XML file's own folder.
    /// </summary>
    private static bool isValidXML(string xmlFile)
    {
      XmlReaderSettings settings = new XmlReaderSettings();
      settings.DtdProcessing = DtdProcessing.Parse;
      settings.ValidationType = ValidationType.DTD;
      settings.ValidationEventHandler += new ValidationEventHandler(XRayManager.ValidationCallBack);
      settings.XmlResolver = new XRayManager.LocalXmlResolver(Path.GetDirectoryName(xmlFile));
      if (!File.Exists(xmlFile))
      {
        XRayManager.invalidXMLErrorMessage = Resources.ERROR_FILENOTFOUND;
        return false;
      }
      XmlReader xmlReader = XmlReader.Create(xmlFile, settings);
      XRayManager.isValidXMLControl = true;
      // The empty body only drives the reader through the document, stopping at the end of input
      // or once ValidationCallBack clears the flag. A document that is not well-formed makes Read
      // throw an XmlException instead, which the constructor catches.
      do
        ;
      while (XRayManager.isValidXMLControl && xmlReader.Read());
      xmlReader.Close();
      return XRayManager.isValidXMLControl;
    }

    /// <summary>
    /// Each call starts a fresh list; a missing file returns before the list is replaced, so any
    /// earlier contents stay.
    /// </summary>
    public void initXML()
    {
      if (!File.Exists(this.DEFAULT_FILE))
      {
        MessageBox.Show(this.DEFAULT_FILE, Resources.ERROR_FILENOTFOUND);
      }
      else
      {
        this.xrayList = new LinkedList<XRayManager.Condition>();
        try
        {
          XmlDocument document = new XmlDocument();
          document.Load(this.DEFAULT_FILE);
          // Each xray element is parsed on its own: a missing child node or a non-numeric
          // pathology or age throws, and that entry is reported and skipped while the others still
          // load.
          foreach (XmlNode selectNode in document.SelectNodes("/library/xray"))
          {
            try
            {
              string locationPath = selectNode.SelectSingleNode("location/path").InnerText;
              // Example: path chest and filename a.png with age 5 resolve to the Child folder
              // under the user X-ray directory, then chest, then a.png.
              string relativePath = locationPath + Path.DirectorySeparatorChar + selectNode.SelectSingleNode("location/filename").InnerText;
              string displayName = selectNode.SelectSingleNode("location/displayname").InnerText;
              string patenum = selectNode.SelectSingleNode("pathology/@patenum").Value;
              // The pathology text is the numeric ID that getImages matches on; its patenum
              // attribute only becomes the Condition name.
              int pathologyId = Convert.ToInt32(selectNode.SelectSingleNode("pathology").InnerText);
              int patientAge = Convert.ToInt32(selectNode.SelectSingleNode("patientdata/@age").Value);
              List<string> interventionList = new List<string>();
              foreach (XmlNode xmlNode in selectNode.SelectNodes("interventions/intervention/@intenum"))
                interventionList.Add(xmlNode.Value);
              string userXRayDirectory = FolderManager.get().getUserXRayDirectory();
              string ageDirectory = userXRayDirectory;
              // The age folder is chosen by age only: under 1 is Infant, under 10 is Child,
              // otherwise Adult. Each test applies only while no age folder has been chosen.
              if (ageDirectory == userXRayDirectory && patientAge < 1)
                ageDirectory = Path.Combine(userXRayDirectory, "Infant");
              if (ageDirectory == userXRayDirectory && patientAge < 10)
                ageDirectory = Path.Combine(userXRayDirectory, "Child");
              if (ageDirectory == userXRayDirectory)
                ageDirectory = Path.Combine(userXRayDirectory, "Adult");
              this.addCondition(patenum, pathologyId, patientAge, interventionList, displayName, Path.Combine(ageDirectory, relativePath));
            }
            catch (Exception ex)
            {
              ClientWarningManager.get().reportException(ex, "XRayManager.initXML: Failed parsing: " + selectNode.InnerText);
            }
          }
        }
        catch (Exception ex)
        {
          ClientWarningManager.get().reportException(ex, "XRayManager.initXML: Failed loading: " + this.DEFAULT_FILE);
        }
      }
    }

    /// <summary>
    /// Keeps one Condition per pathology ID. An entry joins the Condition for its ID unless that
    /// Condition already holds an image with the same Src; an unseen ID starts a new Condition at
    /// the end of the list. A Condition keeps the name from the first entry seen for its ID.
    /// </summary>
    private void addCondition(string pathologyName, int pathologyID, int patientAge, List<string> interventionList, string imageName, string imageSrc)
    {
      LinkedListNode<XRayManager.Condition> conditionNode = this.xrayList.First;
      LinkedListNode<XRayManager.ImageStruct> imageNode = null;
      for (int index = 0; index < this.xrayList.Count; ++index)
      {
        if ((int) conditionNode.Value.ID == pathologyID)
        {
          imageNode = conditionNode.Value.Image.First;
          for (int index1 = 0; index1 < conditionNode.Value.Image.Count; ++index1)
          {
            if (imageNode.Value.Src == imageSrc)
              return;
            imageNode = imageNode.Next;
          }
          conditionNode.Value.AddImage(imageName, imageSrc, patientAge, interventionList);
          return;
        }
        conditionNode = conditionNode.Next;
      }
      XRayManager.Condition condition = new XRayManager.Condition(pathologyName, pathologyID);
      condition.AddImage(imageName, imageSrc, patientAge, interventionList);
      this.xrayList.AddLast(condition);
    }

    /// <summary>
    /// Only the latest message is kept; clearing the flag ends the read loop in isValidXML as soon
    /// as the current Read returns.
    /// </summary>
    private static void ValidationCallBack(object sender, ValidationEventArgs e)
    {
      XRayManager.invalidXMLErrorMessage = e.Message;
      XRayManager.isValidXMLControl = false;
    }

    /// <summary>
    /// Because this is a struct, copies get their own strings and age but share one intervention
    /// list, since List is a reference type.
    /// </summary>
    public struct ImageStruct
    {
      private string name;
      private string src;
      private int patientAge;
      private List<string> interventionList;

      public ImageStruct(string name, string src, int patientAge, List<string> interventionList)
      {
        this.name = name;
        this.src = src;
        this.patientAge = patientAge;
        this.interventionList = interventionList;
      }

      public string Name
      {
        get
        {
          return this.name;
        }
        set
        {
          this.name = value;
        }
      }

      public string Src
      {
        get
        {
          return this.src;
        }
        set
        {
          this.src = value;
        }
      }

      public int PatientAge
      {
        get
        {
          return this.patientAge;
        }
        set
        {
          this.patientAge = value;
        }
      }

      public List<string> InterventionList
      {
        get
        {
          return this.interventionList;
        }
        set
        {
          this.interventionList = value;
        }
      }
    }

    private class Condition
    {
      /// <summary>
      /// This list is exposed live through Image, so addCondition and getImages walk it directly
      /// rather than a copy.
      /// </summary>
      private LinkedList<XRayManager.ImageStruct> image = new LinkedList<XRayManager.ImageStruct>();
      private string name;
      private int id;

      public Condition()
      {
      }

      public Condition(string name, int ID)
        : this()
      {
        this.name = name;
        this.id = ID;
      }

      public int ID
      {
        get
        {
          return this.id;
        }
      }

      public LinkedList<XRayManager.ImageStruct> Image
      {
        get
        {
          return this.image;
        }
      }

      public void AddImage(string name, string src, int patientAge, List<string> interventionList)
      {
        this.Image.AddLast(new XRayManager.ImageStruct(name, src, patientAge, interventionList));
      }
    }

    private class XraySortClass : IComparer
    {
      /// <summary>
      /// Both arguments are unboxed to ImageStruct, so this comparer only suits arrays of that
      /// type; names are compared using the current culture's case-insensitive rules.
      /// </summary>
      public int Compare(object x, object y)
      {
        return new CaseInsensitiveComparer().Compare(((XRayManager.ImageStruct) x).Name, ((XRayManager.ImageStruct) y).Name);
      }
    }

    private class LocalXmlResolver : XmlResolver
    {
      private string _workPath = "";

      public LocalXmlResolver(string workingPath)
      {
        this._workPath = workingPath;
      }

      /// <summary>
      /// The file at the resolved URI is read as text and handed back to the reader as a UTF-8
      /// memory stream.
      /// </summary>
      public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
      {
        return new MemoryStream(Encoding.UTF8.GetBytes(File.ReadAllText(absoluteUri.LocalPath)));
      }

      public override Uri ResolveUri(Uri baseUri, string relativeUri)
      {
        if (!relativeUri.StartsWith("file:///"))
          return new Uri(Path.Combine(this._workPath, relativeUri));
        return new Uri(relativeUri.Substring("file:///".Length));
      }
    }
  }
}
