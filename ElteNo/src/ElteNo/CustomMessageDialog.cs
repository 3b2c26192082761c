/*
 * Shows a message window with up to four buttons and can save the user's answer per id in one
 * settings string. Create builds the view model and reads any saved answer for its id at that
 * moment. The caller fills it with SetupButtons, then opens it through ShowDialog or Show, which
 * hand it to the static host here. The host creates a fresh window and installs RequestClose on
 * the view model. A button then runs Ok, which stores the result, saves when "remember" is ticked,
 * and calls Close; Close invokes RequestClose, which shuts the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using ElteNo.Properties;
using ElteNoPublic.Tools;
using Tools = Zalrevel.Startup.Tools;
using Lleap.Ui.Base.Bases;
using Lleap.Ui.Base.Tools;

namespace ElteNo
{
  /// <summary>
  /// Factory and window hosting for view models that show up to four buttons and can remember the
  /// user's choice per uniqueId.
  /// </summary>
  public static class CustomMessageDialog
  {
    /// <summary>
    /// Unlike the constructor, this defaults enableSaveLastChoise to true. The saved choice is read
    /// inside the constructor, so LastChoice reflects the settings as they stand at creation. Later
    /// saves do not change it.
    /// </summary>
    public static ICustomMessageDialog Create(string uniqueId, bool enableSaveLastChoise = true)
    {
      // The Title set here is overwritten by SetupButtons, which always assigns its title
      // argument.
      return new CustomMessageDialogImpl(uniqueId, enableSaveLastChoise)
      {
        Title = Tools.ProgramName
      };
    }

    /// <summary>
    /// Forgets every saved dialog choice and the saved locale-change answer.
    /// </summary>
    public static void ClearAllChoices()
    {
      // The order does not matter: the two calls clear independent stores, and this one saves the
      // settings file immediately.
      CustomMessageDialogImpl.ClearAllChoices();
      SapsCommonResources.Translator.ClearQueryAboutChangingSystemLocaleMessageSaved();
    }

    /// <summary>
    /// Modal display. Clicking a button sets DialogResult to true; Close() sets it to false. A view
    /// model that is not a CustomMessageDialogImpl makes the cast null and throws.
    /// </summary>
    internal static bool? ShowDialog(ICustomMessageDialog vm)
    {
      // A new window is built on every call, so each display gets its own view instance.
      CustomMessageDialogView v = new CustomMessageDialogView(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService.Instance());
      Log.Info("Custom message to user: {0}, {1}", vm.Title, vm.Message);
      (vm as CustomMessageDialogImpl).RequestClose = accepted =>
      {
        // DialogResult is stored before closing so ShowDialog's return value distinguishes a
        // button press (true) from Close() (false).
        v.DialogResult = new bool?(accepted);
        v.Close();
      };
      ((System.Windows.Window) v).Topmost = true;
      ((System.Windows.FrameworkElement) v).DataContext = vm;
      // Blocks until the window closes. RequestClose is replaced on each display, so a reused view
      // model only closes the most recently shown window.
      return ((System.Windows.Window) v).ShowDialog();
    }

    /// <summary>
    /// Modeless display. The callback runs only when a button was pressed, never on Close(), and it
    /// runs after the window has been closed.
    /// </summary>
    internal static void Show(ICustomMessageDialog vm, Action<CustomDialogResult> closeCallback)
    {
      // The same view model setup as ShowDialog, but Show returns at once and the result arrives
      // through the callback.
      CustomMessageDialogView v = new CustomMessageDialogView(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService.Instance());
      Log.Info("Custom message to user: {0}, {1}", vm.Title, vm.Message);
      (vm as CustomMessageDialogImpl).RequestClose = accepted =>
      {
        // The window is closed before the callback runs, so the callback cannot interact with this
        // window.
        v.Close();
        // Close() passes false, so the callback is skipped and a null callback is tolerated.
        if (!accepted || closeCallback == null)
          return;
        // Ok sets DialogResult before calling Close(true), so this reads the button just pressed.
        closeCallback((vm as CustomMessageDialogImpl).DialogResult);
      };
      ((System.Windows.Window) v).Topmost = true;
      ((System.Windows.FrameworkElement) v).DataContext = vm;
      ((System.Windows.Window) v).Show();
    }
  }

  /// <summary>
  /// View model behind the dialog window. Saved choices live in one settings string shaped like
  /// "id1:1;id2:0".
  /// </summary>
  internal class CustomMessageDialogImpl : PropertyChangedBase, ICustomMessageDialog
  {
    /// <summary>
    /// Key into the saved-choice string. It must not contain ';', because SaveChoice splits the
    /// stored string on that character.
    /// </summary>
    private string uniqueId;
    private string saveChoiceText = Resources.CustomMessageDialog_SaveChoice;
    /// <summary>
    /// GetChoice and SaveChoice write these separators as literals, so a change here must be
    /// matched there.
    /// </summary>
    private const string RowSep = ";";
    private const string FieldSep = ":";
    /// <summary>
    /// Filled once by the constructor and never refreshed, even after SaveChoice writes a new
    /// value.
    /// </summary>
    private bool? lastChoice;
    /// <summary>
    /// When true at close time, the answer is written: 1 after a button, 0 after Close().
    /// </summary>
    private bool isSaveChoice;
    private Icon icon = SystemIcons.Question;
    private BitmapImage iconImageSource;
    private string message;
    private string title;
    /// <summary>
    /// Empty initial texts mean all four buttons start disabled until SetupButtons or a Text setter
    /// supplies a label.
    /// </summary>
    private string button_01_Text = "";
    private string button_01_Tooltip;
    private bool button_01_Enabled;
    private RelayCommand button_01_Command;
    private string button_02_Text = "";
    private string button_02_Tooltip;
    private bool button_02_Enabled;
    private RelayCommand button_02_Command;
    private string button_03_Text = "";
    private string button_03_Tooltip;
    private bool button_03_Enabled;
    private RelayCommand button_03_Command;
    private string button_04_Text = "";
    private string button_04_Tooltip;
    private bool button_04_Enabled;
    private RelayCommand button_04_Command;

    /// <summary>
    /// Set only by the button commands. Until one runs, it holds the enum's default value.
    /// </summary>
    public CustomDialogResult DialogResult { get; set; }

    /// <summary>
    /// Installed by the static host when the window is shown. While it is null, Close only saves
    /// and returns.
    /// </summary>
    public Action<bool> RequestClose { get; set; }

    /// <summary>
    /// Parameterless constructor for design-time use; no saved choice is read.
    /// </summary>
    public CustomMessageDialogImpl()
    {
      // lastChoice stays null, so IsDisabled is false and no settings are touched.
      this.uniqueId = "designmode";
    }

    public CustomMessageDialogImpl(string uniqueId, bool enableSaveLastChoise = false)
    {
      this.uniqueId = uniqueId;
      // Reads the settings now, so LastChoice and IsDisabled are valid before the window is shown.
      this.lastChoice = CustomMessageDialogImpl.GetChoice(uniqueId);
      this.EnableSaveLastChoice = enableSaveLastChoise;
    }

    /// <summary>
    /// An empty label leaves that button disabled. For example, SetupButtons("T", "M", "Yes", "",
    /// "No") enables buttons 1 and 2 and disables 3 and 4. Values equal to the current ones raise
    /// no change events.
    /// </summary>
    public void SetupButtons(string title, string message, string button_01_Text = "", string button_01_Tooltip = "", string button_02_Text = "", string button_02_Tooltip = "", string button_03_Text = "", string button_03_Tooltip = "", string button_04_Text = "", string button_04_Tooltip = "")
    {
      this.Title = title;
      this.Message = message;
      this.Button_01_Text = button_01_Text;
      this.Button_01_Tooltip = button_01_Tooltip;
      this.Button_02_Text = button_02_Text;
      this.Button_02_Tooltip = button_02_Tooltip;
      this.Button_03_Text = button_03_Text;
      this.Button_03_Tooltip = button_03_Tooltip;
      this.Button_04_Text = button_04_Text;
      this.Button_04_Tooltip = button_04_Tooltip;
    }

    public bool? ShowDialog()
    {
      return CustomMessageDialog.ShowDialog(this);
    }

    public void Show(Action<CustomDialogResult> closeCallback)
    {
      CustomMessageDialog.Show(this, closeCallback);
    }

    /// <summary>
    /// Public close without a button press. It passes false, so a ticked "remember" stores 0 and a
    /// modeless callback is skipped.
    /// </summary>
    public void Close()
    {
      this.Close(false);
    }

    /// <summary>
    /// With "remember" ticked, closing without a button stores 0 for this id. Ok stores 1 first,
    /// then calls here with true, which keeps that 1.
    /// </summary>
    private void Close(bool result)
    {
      if (this.IsSaveChoice && !result)
        CustomMessageDialogImpl.SaveChoice(this.uniqueId, false);
      if (this.RequestClose == null)
        return;
      this.RequestClose(result);
    }

    /// <summary>
    /// The order matters. DialogResult must be set before Close(true), because the modeless host
    /// reads it inside RequestClose.
    /// </summary>
    private void Ok(CustomDialogResult result)
    {
      this.DialogResult = result;
      // Every one of the four buttons stores 1, so the saved value records that a button was
      // pressed, not which one.
      if (this.IsSaveChoice)
        CustomMessageDialogImpl.SaveChoice(this.uniqueId, true);
      this.Close(true);
    }

    public bool EnableSaveLastChoice { get; set; }

    /// <summary>
    /// Finds the first occurrence of "id:" anywhere in the string and reads the next character; '1'
    /// (code 49) means true. An id that is a suffix of another id can match that other id's entry.
    /// </summary>
    private static bool? GetChoice(string uniqueId)
    {
      // Read fresh on each call. A null or empty string, as left by ClearAllChoices, means no id
      // has a choice.
      string savedChoices = Properties.ElteNoSettings.Default.CustomMessageDialog;
      if (string.IsNullOrEmpty(savedChoices))
        return new bool?();
      string idPrefix = uniqueId + ":";
      int index = savedChoices.IndexOf(idPrefix);
      if (index == -1)
        return new bool?();
      // For example, with "a:1;b:0" and id "b", the prefix "b:" is found at index 4. The character
      // at 6 is '0', so the result is false.
      return new bool?((int) savedChoices[index + idPrefix.Length] == 49);
    }

    /// <summary>
    /// Replaces the entry for uniqueId, or appends one, then saves the settings immediately.
    /// </summary>
    private static void SaveChoice(string uniqueId, bool enabled)
    {
      // Example: with "a:1;b:0" saved, SaveChoice("b", true) rewrites the "b:0" entry and stores
      // "a:1;b:1". SaveChoice("c", false) appends and stores "a:1;b:0;c:0".
      string savedChoices = Properties.ElteNoSettings.Default.CustomMessageDialog;
      string idPrefix = uniqueId + ":";
      string choiceText = enabled ? "1" : "0";
      string newChoices;
      if (string.IsNullOrEmpty(savedChoices))
      {
        newChoices = idPrefix + choiceText;
      }
      else
      {
        bool found = false;
        List<string> choiceList = new List<string>();
        foreach (string entry in savedChoices.Split(new char[1]
        {
          ';'
        }))
        {
          // Every entry starting with the prefix is rewritten, so duplicate entries for one id all
          // take the new value.
          if (entry.StartsWith(idPrefix))
          {
            choiceList.Add(idPrefix + choiceText);
            found = true;
          }
          else
            choiceList.Add(entry);
        }
        if (!found)
          choiceList.Add(idPrefix + choiceText);
        newChoices = string.Join(";", choiceList.ToArray());
      }
      Properties.ElteNoSettings.Default.CustomMessageDialog = newChoices;
      // Each call writes the settings file immediately rather than waiting for application exit.
      Properties.ElteNoSettings.Default.Save();
    }

    public static void ClearAllChoices()
    {
      // Null rather than an empty string; GetChoice treats both as no saved choices.
      Properties.ElteNoSettings.Default.CustomMessageDialog = null;
      Properties.ElteNoSettings.Default.Save();
    }

    /// <summary>
    /// True once any choice is saved for this id, whether 1 or 0.
    /// </summary>
    public bool IsDisabled
    {
      get
      {
        // Based on the value read at construction, so a choice saved while this view model is open
        // does not change it.
        return this.LastChoice.HasValue;
      }
    }

    public bool? LastChoice
    {
      get
      {
        return this.lastChoice;
      }
    }

    public bool IsSaveChoice
    {
      get
      {
        return this.isSaveChoice;
      }
      set
      {
        if (this.isSaveChoice == value)
          return;
        this.isSaveChoice = value;
        this.NotifyPropertyChanged<bool>(() => this.IsSaveChoice);
      }
    }

    public string SaveChoiceText
    {
      get
      {
        return this.saveChoiceText;
      }
      set
      {
        if (this.saveChoiceText == value)
          return;
        this.saveChoiceText = value;
        this.NotifyPropertyChanged<string>(() => this.SaveChoiceText);
      }
    }

    /// <summary>
    /// Built lazily and cached; setting Icon clears the cache.
    /// </summary>
    public BitmapImage IconImageSource
    {
      get
      {
        // The first binding read builds the image; later reads reuse it until Icon is replaced.
        if (this.iconImageSource == null)
          this.iconImageSource = CustomMessageDialogImpl.FromIcon(this.icon);
        return this.iconImageSource;
      }
    }

    /// <summary>
    /// Converts a GDI icon into a WPF image by way of an in-memory PNG. The stream stays open
    /// because the image reads from it.
    /// </summary>
    private static BitmapImage FromIcon(Icon icon)
    {
      MemoryStream destination = new MemoryStream();
      icon.ToBitmap().Save(destination, ImageFormat.Png);
      // Saving leaves the stream positioned at its end, so it is rewound; otherwise the decoder
      // would find no data.
      destination.Position = 0L;
      BitmapImage bitmapImage = new BitmapImage();
      bitmapImage.BeginInit();
      bitmapImage.StreamSource = destination;
      bitmapImage.EndInit();
      return bitmapImage;
    }

    public Icon Icon
    {
      get
      {
        return this.icon;
      }
      set
      {
        // Icon does not overload ==, so this compares references. Assigning the same Icon object
        // does nothing.
        if (this.icon == value)
          return;
        this.icon = value;
        // The cache is cleared before IconImageSource is announced, so the binding's re-read
        // rebuilds the image from the new icon.
        this.iconImageSource = null;
        this.NotifyPropertyChanged<Icon>(() => this.Icon);
        this.NotifyPropertyChanged<BitmapImage>(() => this.IconImageSource);
      }
    }

    public string Message
    {
      get
      {
        return this.message;
      }
      set
      {
        if (this.message == value)
          return;
        this.message = value;
        this.NotifyPropertyChanged<string>(() => this.Message);
      }
    }

    public string Title
    {
      get
      {
        return this.title;
      }
      set
      {
        if (this.title == value)
          return;
        this.title = value;
        this.NotifyPropertyChanged<string>(() => this.Title);
      }
    }

    public string Button_01_Tooltip
    {
      get
      {
        return this.button_01_Tooltip;
      }
      set
      {
        if (this.button_01_Tooltip == value)
          return;
        this.button_01_Tooltip = value;
        this.NotifyPropertyChanged<string>(() => this.Button_01_Tooltip);
      }
    }

    public bool Button_01_Enabled
    {
      get
      {
        return this.button_01_Enabled;
      }
      // Private: only the matching Text setter changes it, which keeps enabled state tied to the
      // label.
      private set
      {
        if (this.button_01_Enabled == value)
          return;
        this.button_01_Enabled = value;
        this.NotifyPropertyChanged<bool>(() => this.Button_01_Enabled);
      }
    }

    /// <summary>
    /// Setting non-empty text enables the button; setting empty or null text disables it.
    /// </summary>
    public string Button_01_Text
    {
      get
      {
        return this.button_01_Text;
      }
      set
      {
        if (this.button_01_Text == value)
          return;
        this.button_01_Text = value;
        // Enabled follows the label. For example, "OK" gives true and "" or null gives false.
        this.Button_01_Enabled = !string.IsNullOrEmpty(this.button_01_Text);
        this.NotifyPropertyChanged<string>(() => this.Button_01_Text);
        this.NotifyPropertyChanged<bool>(() => this.Button_01_Enabled);
      }
    }

    private void Button_01()
    {
      // Records button 1 and runs the shared save-and-close path.
      this.Ok(CustomDialogResult.Button_1_Pressed);
    }

    public System.Windows.Input.ICommand Button_01_Command
    {
      get
      {
        // Created once per view model on first read. The command parameter is ignored.
        if (this.button_01_Command == null)
          this.button_01_Command = new RelayCommand(p => this.Button_01());
        return this.button_01_Command;
      }
    }

    public string Button_02_Tooltip
    {
      get
      {
        return this.button_02_Tooltip;
      }
      set
      {
        if (this.button_02_Tooltip == value)
          return;
        this.button_02_Tooltip = value;
        this.NotifyPropertyChanged<string>(() => this.Button_02_Tooltip);
      }
    }

    public bool Button_02_Enabled
    {
      get
      {
        return this.button_02_Enabled;
      }
      private set
      {
        if (this.button_02_Enabled == value)
          return;
        this.button_02_Enabled = value;
        this.NotifyPropertyChanged<bool>(() => this.Button_02_Enabled);
      }
    }

    public string Button_02_Text
    {
      get
      {
        return this.button_02_Text;
      }
      set
      {
        if (this.button_02_Text == value)
          return;
        this.button_02_Text = value;
        // Same rule as button 1: a non-empty label enables the button.
        this.Button_02_Enabled = !string.IsNullOrEmpty(this.button_02_Text);
        this.NotifyPropertyChanged<string>(() => this.Button_02_Text);
        this.NotifyPropertyChanged<bool>(() => this.Button_02_Enabled);
      }
    }

    private void Button_02()
    {
      this.Ok(CustomDialogResult.Button_2_Pressed);
    }

    public System.Windows.Input.ICommand Button_02_Command
    {
      get
      {
        if (this.button_02_Command == null)
          this.button_02_Command = new RelayCommand(p => this.Button_02());
        return this.button_02_Command;
      }
    }

    public string Button_03_Tooltip
    {
      get
      {
        return this.button_03_Tooltip;
      }
      set
      {
        if (this.button_03_Tooltip == value)
          return;
        this.button_03_Tooltip = value;
        this.NotifyPropertyChanged<string>(() => this.Button_03_Tooltip);
      }
    }

    public bool Button_03_Enabled
    {
      get
      {
        return this.button_03_Enabled;
      }
      private set
      {
        if (this.button_03_Enabled == value)
          return;
        this.button_03_Enabled = value;
        this.NotifyPropertyChanged<bool>(() => this.Button_03_Enabled);
      }
    }

    public string Button_03_Text
    {
      get
      {
        return this.button_03_Text;
      }
      set
      {
        if (this.button_03_Text == value)
          return;
        this.button_03_Text = value;
        // Same rule as button 1: a non-empty label enables the button.
        this.Button_03_Enabled = !string.IsNullOrEmpty(this.button_03_Text);
        this.NotifyPropertyChanged<string>(() => this.Button_03_Text);
        this.NotifyPropertyChanged<bool>(() => this.Button_03_Enabled);
      }
    }

    private void Button_03()
    {
      this.Ok(CustomDialogResult.Button_3_Pressed);
    }

    public System.Windows.Input.ICommand Button_03_Command
    {
      get
      {
        if (this.button_03_Command == null)
          this.button_03_Command = new RelayCommand(p => this.Button_03());
        return this.button_03_Command;
      }
    }

    public string Button_04_Tooltip
    {
      get
      {
        return this.button_04_Tooltip;
      }
      set
      {
        if (this.button_04_Tooltip == value)
          return;
        this.button_04_Tooltip = value;
        this.NotifyPropertyChanged<string>(() => this.Button_04_Tooltip);
      }
    }

    public bool Button_04_Enabled
    {
      get
      {
        return this.button_04_Enabled;
      }
      private set
      {
        if (this.button_04_Enabled == value)
          return;
        this.button_04_Enabled = value;
        this.NotifyPropertyChanged<bool>(() => this.Button_04_Enabled);
      }
    }

    public string Button_04_Text
    {
      get
      {
        return this.button_04_Text;
      }
      set
      {
        if (this.button_04_Text == value)
          return;
        this.button_04_Text = value;
        // Same rule as button 1: a non-empty label enables the button.
        this.Button_04_Enabled = !string.IsNullOrEmpty(this.button_04_Text);
        this.NotifyPropertyChanged<string>(() => this.Button_04_Text);
        this.NotifyPropertyChanged<bool>(() => this.Button_04_Enabled);
      }
    }

    private void Button_04()
    {
      // Like the other buttons, it stores 1 when "remember" is ticked, not the button number.
      this.Ok(CustomDialogResult.Button_4_Pressed);
    }

    public System.Windows.Input.ICommand Button_04_Command
    {
      get
      {
        // Built lazily like the other commands, so the view model holds one command per button.
        if (this.button_04_Command == null)
          this.button_04_Command = new RelayCommand(p => this.Button_04());
        return this.button_04_Command;
      }
    }
  }
}
