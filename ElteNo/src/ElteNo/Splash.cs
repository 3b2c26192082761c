/*
 * A lazily created singleton that owns one SplashForm; the first call to get() creates the form
 * and makes it visible. ShowSplash starts a background thread that runs Application.DoEvents every
 * 10 ms while bShowSplash is true. CloseSplash clears the flag, closes the form and sets it to
 * null. SetImage and SetProductVersion need the form, so they belong before CloseSplash.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace ElteNo
{
   public class Splash
   {
        private static Splash instance;
        private static SplashForm splashForm;
        private bool bShowSplash;

      private Splash()
      {
      }

      public static Splash get()
      {
          if (instance == null)
          {
              instance = new Splash();

              splashForm = new SplashForm();
              splashForm.Visible = true;
          }
        return instance;
      }

      /// <summary>
      /// Sets the image to be shown in the splash screen.
      /// </summary>
      /// <param name="img">The image to be shown in the splash screen.</param>
      public void SetImage(Image img)
      {
          splashForm.SetImage(img);
      }

      public void SetProductVersion(String version){
          splashForm.SetProductVersion(version);
      }

      public void ShowSplash()
      {
          if (instance == null)
              return;

          bShowSplash = true;
          Thread t = new Thread(new ThreadStart(ShowThreadEntry));
          t.IsBackground = true;
          t.Name = "Splash";
          t.Start();

          Application.DoEvents();
      }

      public void CloseSplash()
      {
          if (instance == null)
              return;

          bShowSplash = false;
          splashForm.Close();

          // The instance stays set, so later calls to get() do not create a new form.
          splashForm = null;
      }

      private void ShowThreadEntry()
      {
          // Loop until we want to stop the Splash-window
          while (bShowSplash)
          {
              // The loop ends within about 10 ms after CloseSplash clears the flag.
              Thread.Sleep(10);
              Application.DoEvents();
          }
      }

   }
}
