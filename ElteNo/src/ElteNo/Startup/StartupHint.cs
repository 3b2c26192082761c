/*
 * Wraps one hint message for data binding. Its user-hidden state is restored from and saved
 * through DisableableMessage, keyed by the hint text.
 */
using System.Windows.Input;
using Lleap.Ui.Base.Bases;
using Lleap.Ui.Base.Tools;

namespace ElteNo.Startup;

internal class StartupHint : PropertyChangedBase
{
    private bool _userHidden;
    private bool _skipThis;
    private string _hint = "";
    private bool _showHint = true;

    public StartupHint(string aHint)
    {
        Hint = aHint;
        // A stored false choice hides the hint from the start; a null or true choice leaves it
        // visible.
        bool? choice = DisableableMessage.GetChoice(Hint);
        if (choice.HasValue && choice.Value == false)
        {
            _userHidden = true;
        }
    }

    public string Hint
    {
        get { return _hint; }
        set
        {
            _hint = value; 
            NotifyPropertyChanged(() => Hint);
        }
    }

    public bool ShowHint
    {
        // Stays false after the user closes the hint, whatever _showHint is set to.
        get { return _showHint && !_userHidden; }
        set
        {
            _showHint = value;
            NotifyPropertyChanged(() => ShowHint);
        }
    }

    public bool SkipThis
    {
        get { return _skipThis; }
        set
        {
            _skipThis = value;
            NotifyPropertyChanged(() => SkipThis);
        }
    }

    private void UserCloseHint()
    {
        _userHidden = true;
        if (SkipThis)
        {
            // The choice is saved only when SkipThis is set; otherwise the hint shows again the
            // next time one is constructed.
            DisableableMessage.SaveChoice(Hint, false);
        }
        NotifyPropertyChanged(() => ShowHint);
    }

    public ICommand CloseHintCommand => new RelayCommand(o => UserCloseHint(), null);
}
