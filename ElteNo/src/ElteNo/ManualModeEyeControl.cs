/*
 * Lets an instructor set a simulated manikin's eyes by hand: lid status, blink rate, light
 * response and left and right pupil sizes. Combo box picks go to eyeService through the
 * SelectionChangeCommitted handlers. The eyeService events that SetupParameters subscribes to come
 * back through the On* handlers and update the selections. UpdateGUIFromCapabilities shows only
 * the controls the manikin supports and fills their items from its choices. OnLidStatusChanged
 * rebuilds the blink-rate rows, because the allowed rates depend on the lid status. Blink
 * animation passes between CloseEyesTimer and OpenEyesTimer: a blink starts the close timer, and
 * EyeWasClosed then starts the open timer.
 */
#pragma warning disable 618
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalrevel;
using Zalrevel.ManikinCapabilitiesLib;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ScenarioFileLib;
using static Zalrevel.ScenarioFileLib.Enumerations;
using ElteNoPublic.Tools;
using Tools = Zalrevel.Startup.Tools;
using ObsaVex;
using SapsCommonResources;
using SimulatorService;
using ImageComboBox;
using ComboBoxItem = System.Windows.Controls.ComboBoxItem;
using EventArgs=System.EventArgs;

namespace ElteNo
{
	/// <summary>
	/// User controll that make it posiible to manual override Eye Blinking, Pupils etc. in simulator
	/// </summary>
	public partial class ManualModeEyeControl : EyeControl
	{
		/// <summary>
		/// Translated blink-rate labels indexed by the integer value of
		/// EyeService.BlinkingFrequency, so any subset of frequencies can be turned back into
		/// labels.
		/// </summary>
		private List<string> defaultBlink;

		/// <summary>
		/// Row i of blinkingFrequency stands for blinkIndexMap[i]. Both are always rebuilt from the
		/// same list, so the handlers can convert between row and frequency with an index or
		/// IndexOf.
		/// </summary>
		private List<EyeService.BlinkingFrequency> blinkIndexMap;

		private Image origBlinkingImage;

		private Image origResponseImage;

		private Image origLinkImage;

		/// <summary>
		/// Greyed copies made once in ManualModeEyeControl_Load; imagesEnabled swaps them in while
		/// the controls are disabled.
		/// </summary>
		private Image disabledResponseImage;

		private Image disabledLinkImage;

		private ImageList disabledPupilImages;

		/// <summary>
		/// The disabled child whose tooltip is being shown. While it is set, no other tooltip is
		/// opened until the pointer moves over empty panel space.
		/// </summary>
		private Control currentToolTipControl;

		public ManualModeEyeControl(Form parent)
            : base(parent)
		{
			InitializeComponent();
			blinkingFrequency.Items.AddRange(new object[8]
			{
				Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesBlinkRate),
					EyeBlinkRateEnumToString(EyeBlinkRateEnum.OneScreenBlinkPerFiveSeconds)),
				Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesBlinkRate),
					EyeBlinkRateEnumToString(EyeBlinkRateEnum.OneScreenBlinkPerMinute)),
				Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesBlinkRate),
					EyeBlinkRateEnumToString(EyeBlinkRateEnum.OneScreenBlinkPerSecond)),
				Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesBlinkRate),
					EyeBlinkRateEnumToString(EyeBlinkRateEnum.ThreeScreenBlinksEveryOneSeconds)),
				Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesBlinkRate),
					EyeBlinkRateEnumToString(EyeBlinkRateEnum.FiveScreenBlinksEvery10Seconds)),
				Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesBlinkRate),
					EyeBlinkRateEnumToString(EyeBlinkRateEnum.INFREQUENTLY)),
				Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesBlinkRate),
					EyeBlinkRateEnumToString(EyeBlinkRateEnum.FREQUENTLY)),
				Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesBlinkRate),
					EyeBlinkRateEnumToString(EyeBlinkRateEnum.FiveScreenBlinksEveryFiveSeconds))
			});

			blinkIndexMap = new List<EyeService.BlinkingFrequency>
			{
				EyeService.BlinkingFrequency.OneScreenBlinkPerFiveSeconds,
				EyeService.BlinkingFrequency.OneScreenBlinkPerMinute,
				EyeService.BlinkingFrequency.OneScreenBlinkPerSecond,
				EyeService.BlinkingFrequency.ThreeScreenBlinksEveryOneSeconds,
				EyeService.BlinkingFrequency.FiveScreenBlinksEvery10Seconds,
				EyeService.BlinkingFrequency.SlowEyeBlinking,
				EyeService.BlinkingFrequency.FastEyeBlinking,
				EyeService.BlinkingFrequency.FiveScreenBlinksEveryFiveSeconds
			};

			// Builds the labels from blinkIndexMap, so defaultBlink[i] is the label for
			// BlinkingFrequency value i. The added items are ordered by rate enum (SlowEyeBlinking
			// before FastEyeBlinking) and the map follows that order, so this reindexing pairs
			// each label with its frequency.
			defaultBlink = blinkIndexMap.Select(index => (string)blinkingFrequency.Items[(int)index]).ToList();
			blinkingFrequency.ValueMember = "Value";
			blinkingFrequency.DisplayMember = "Text";
			// Row i shows the label of blinkIndexMap[i], as the selection handler reads it.
			blinkingFrequency.DataSource = blinkIndexMap.Select(index => defaultBlink[(int)index]).ToList();

			// The three entries give SelectedIndex the range 0–2. Both size handlers pass that
			// index to EyeService.PupilSizeToOverride, and OnPupilSizeChanged sets it from
			// (int)size.
			rightPupilSizeComboBox.ComboBoxAddItem(new ImageComboBoxItem(0, " ", 0));
			rightPupilSizeComboBox.ComboBoxAddItem(new ImageComboBoxItem(1, " ", 0));
			rightPupilSizeComboBox.ComboBoxAddItem(new ImageComboBoxItem(2, " ", 0));
			rightPupilSizeComboBox.ImageList = pupilImages;
			rightPupilSizeComboBox.SelectedIndex = 0;
			leftPupilSizeComboBox.ComboBoxAddItem(new ImageComboBoxItem(0, " ", 0));
			leftPupilSizeComboBox.ComboBoxAddItem(new ImageComboBoxItem(1, " ", 0));
			leftPupilSizeComboBox.ComboBoxAddItem(new ImageComboBoxItem(2, " ", 0));
			leftPupilSizeComboBox.ImageList = pupilImages;
			leftPupilSizeComboBox.SelectedIndex = 0;

			// Add the correct widgets to the correct cells in the layout:
			this.eyesSizeFrequencyContainer.Controls.Add(this.LayoutTableHolderPanel, 0, 0);
			this.LayoutTableHolderPanel.MinimumSize = new System.Drawing.Size(200, 80);
			this.LayoutTableHolderPanel.Margin = new Padding(10, 0, 10, 0);
			this.LayoutTableHolderPanel.Dock = DockStyle.Fill;

			// Second half of the blink cycle: once the close timer reports it has stopped,
			// EyeWasClosed starts OpenEyesTimer.
			CloseEyeTimerStopped += EyeWasClosed;

			// The three containers share one mouse-move handler so that their disabled children
			// can still show a tooltip.
			this.frequencyPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
			this.sizePanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseMove);
			this.TopExtensionPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TopExtensionPanel_MouseMove);
			this.GenericEventRegister(this.LinkPictureBox, new Control[6] { this.BlinkButton, this.leftPupilSizeComboBox, this.EyesComboBox, this.rightPupilSizeComboBox, this.responseComboBox, this.blinkingFrequency });
		}


		public override void SetupParameters()
		{
			// The eyeService handlers below are attached only after the base setup.
			base.SetupParameters();

			// Add event handlers:
			eyeService.BlinkingFrequencyChanged += OnBlinkingFrequencyChanged;
			eyeService.PupilsLinked += OnPupilsLinked;
			eyeService.PupilsUnlinked += OnPupilsUnlinked;
			eyeService.Blinked += OnBlinked;
			eyeService.LightSensivityChanged += OnLightSensitivityChanged;
			eyeService.LidStatusChanged += OnLidStatusChanged;
			eyeService.PupilSizeChanged += OnPupilSizeChanged;

			// Runs after the subscriptions, so events raised while the initial state is pushed
			// reach the handlers above. The designer also wires this method to Load, so it can run
			// twice.
			ManualModeEyeControl_Load(this, null);
		}

		private void TopExtensionPanel_MouseMove(object sender, MouseEventArgs e)
		{
			ManualModeEyeControl_MouseMove(sender, e);
		}

		private void panel2_MouseMove(object sender, MouseEventArgs e)
		{
			ManualModeEyeControl_MouseMove(sender, e);
		}

		private void panel1_MouseMove(object sender, MouseEventArgs e)
		{
			ManualModeEyeControl_MouseMove(sender, e);
		}

		private void ManualModeEyeControl_MouseMove(object sender, MouseEventArgs e)
		{
			// GetChildAtPoint needs the container the pointer is over; a sender that is not a
			// Control is ignored.
			if (!(sender is Control container))
				return;

			Control control = container.GetChildAtPoint(e.Location);
			if (control != null)
			{
				// A disabled control gets no mouse events of its own, so its tooltip is shown from
				// here. Enabled children are left to the normal tooltip.
				if (control.Visible && !control.Enabled && currentToolTipControl == null)
				{
					string toolTipString = ToolTip.GetToolTip(control);
					// The left combo is disabled while the pupils are linked, which the right
					// combo being enabled indicates here. Any other disabled control is reported
					// as unsupported.
					if (control == leftPupilSizeComboBox && rightPupilSizeComboBox.Enabled)
					{
						toolTipString += "\n" + Translator.gettextTranslate("Same as right pupil", false);
					}
					else
					{
						toolTipString += "\n" + Translator.gettextTranslate("Not available on current manikin", false);
					}

					// Shown at the centre of the control for 5000 ms.
					ToolTip.Show(toolTipString, control, control.Width / 2, control.Height / 2, 5000);

					currentToolTipControl = control;
				}
			}
			else
			{
				if (currentToolTipControl != null)
				{
					ToolTip.Hide(currentToolTipControl);
				}

				currentToolTipControl = null;
			}
		}

		/// <summary>
		/// Rebuilds the blink-rate rows from the current lid status and the manikin's blink-rate
		/// choices.
		/// </summary>
		private void UpdateBlinkFrequencyCombo()
		{
			Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum manikinType = SessionManager.get().ManikinType;
			List<string> choices = Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().GetChoices(AllResponsesEnum.ZalrevelResponseEyesBlinkRate, manikinType, null);

			// These four rates are always offered; the optional ones are appended below in a fixed
			// order.
			blinkIndexMap = new List<EyeService.BlinkingFrequency>
			{
				EyeService.BlinkingFrequency.OneScreenBlinkPerFiveSeconds,
				EyeService.BlinkingFrequency.OneScreenBlinkPerMinute,
				EyeService.BlinkingFrequency.OneScreenBlinkPerSecond,
				EyeService.BlinkingFrequency.ThreeScreenBlinksEveryOneSeconds
			};

			string blinkingMode = eyeService.EyelidStatus;

			// A null choices list means the 10-second rate is not offered.
			if (choices != null && choices.Contains(EyeBlinkRateEnumToString(EyeBlinkRateEnum.FiveScreenBlinksEvery10Seconds)))
			{
				blinkIndexMap.Add(EyeService.BlinkingFrequency.FiveScreenBlinksEvery10Seconds);
			}

			// Example: with ProximalClosed, FastEyeBlinking is added here but SlowEyeBlinking is
			// not added below. With DistalClosed it is the other way round. With CLOSED neither is
			// added.
			if (blinkingMode != EyelidStatusEnumToString(EyelidStatusEnum.CLOSED) && blinkingMode != EyelidStatusEnumToString(EyelidStatusEnum.DistalClosed))
			{
				blinkIndexMap.Add(EyeService.BlinkingFrequency.FastEyeBlinking);
			}

			if (blinkingMode != EyelidStatusEnumToString(EyelidStatusEnum.CLOSED) && blinkingMode != EyelidStatusEnumToString(EyelidStatusEnum.ProximalClosed))
			{
				blinkIndexMap.Add(EyeService.BlinkingFrequency.SlowEyeBlinking);
			}

			// Only the four Open* statuses add this rate. For OpenProximalBlink, with the
			// 10-second rate available, the map ends as rows 4 = 10-second, 5 = fast, 6 = slow, 7
			// = five every five seconds.
			if (blinkingMode == EyelidStatusEnumToString(EyelidStatusEnum.OpenProximalBlink) || blinkingMode == EyelidStatusEnumToString(EyelidStatusEnum.OpenProximalNoBlink) || blinkingMode == EyelidStatusEnumToString(EyelidStatusEnum.OpenDistalBlink) || blinkingMode == EyelidStatusEnumToString(EyelidStatusEnum.OpenDistalNoBlink))
			{
				blinkIndexMap.Add(EyeService.BlinkingFrequency.FiveScreenBlinksEveryFiveSeconds);
			}

			// Labels follow the new map order, which can differ from the constructor's order, for
			// example fast before slow.
			blinkingFrequency.DataSource = blinkIndexMap.Select(index => defaultBlink[(int)index]).ToList();
			// Comes after the rebind, so any frequency the service reports is looked up in the new
			// blinkIndexMap by OnBlinkingFrequencyChanged.
			eyeService.RefreshBlinkingFrequency();
		}

		private void OnPupilSizeChanged(EyeService.Eye eye, EyeService.PupilSize size)
		{
			// A pupil whose combo is hidden is shown and animated as Medium, whatever size the
			// service reports.
			if (eye == EyeService.Eye.LeftEye && !leftPupilSizeComboBox.Visible ||
			    eye == EyeService.Eye.RightEye && !rightPupilSizeComboBox.Visible)
			{
				size = EyeService.PupilSize.Medium;
			}

			(eye == EyeService.Eye.LeftEye ? leftPupilSizeComboBox : rightPupilSizeComboBox).SelectedIndex = (int)size;
			SelectPupilAnimation(eye, size);
			SwitchPicture();
		}

		private void LeftPupilSizeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			var selectedLeftPupilSize = EyeService.PupilSizeToOverride(leftPupilSizeComboBox.SelectedIndex);
			eyeService.SetPupilSize(EyeService.Eye.LeftEye, selectedLeftPupilSize);
			BlinkButton.Focus();	//To close dropdown
		}

		private void RightPupilSizeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			var selectedRightPupilSize = EyeService.PupilSizeToOverride(rightPupilSizeComboBox.SelectedIndex);
			eyeService.SetPupilSize(EyeService.Eye.RightEye, selectedRightPupilSize);
			BlinkButton.Focus();	//To close dropdown
		}

		/// <summary>
		/// Each item's Tag holds the untranslated lid status string set in
		/// UpdateGUIFromCapabilities. ImageIndexMax is reset to 3 before the request;
		/// OnLidStatusChanged may lower it.
		/// </summary>
		private void EyesComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ImageIndexMax = 3;
			ComboBoxItem selectedItem = (ComboBoxItem)EyesComboBox.SelectedItem;
			eyeService.SetLidStatus(selectedItem.Tag.ToString());
		}

		private void LinkPictureBox_Click(object sender, EventArgs e)
		{
			// The left combo's Enabled state is used as the link state: enabled means unlinked, so
			// a click links.
			if (leftPupilSizeComboBox.Enabled)
			{
				eyeService.LinkPupils();
				// When linking, the left pupil takes the right pupil's size. The handler call then
				// sends that size to the service; it ignores its null arguments.
				leftPupilSizeComboBox.SelectedIndex = rightPupilSizeComboBox.SelectedIndex;
				leftPupilSizeComboBox.Enabled = false;
				LinkPictureBox.BackgroundImage = Properties.Resources.link;
				LeftPupilSizeComboBox_SelectionChangeCommitted(null, null);
			}
			else
			{
				eyeService.UnlinkPupils();
				leftPupilSizeComboBox.Enabled = true;
				LinkPictureBox.BackgroundImage = Properties.Resources.brokenLink;
			}
		}

		private void OnBlinkingFrequencyChanged(EyeService.BlinkingFrequency frequency)
		{
			// Every non-negative value is reselected; a value absent from blinkIndexMap gives an
			// IndexOf of -1, which clears the selection.
			if ((int)frequency >= 0)
			{
				int indexToSelect = blinkIndexMap.IndexOf(frequency);
				blinkingFrequency.SelectedIndex = indexToSelect;
			}
		}

		private void OnPupilsLinked()
		{
			leftPupilSizeComboBox.Enabled = false;
			LinkPictureBox.BackgroundImage = Properties.Resources.link;
		}

		private void OnPupilsUnlinked()
		{
			leftPupilSizeComboBox.Enabled = true;
			LinkPictureBox.BackgroundImage = Properties.Resources.brokenLink;
		}

		private void OnBlinked(EyeService.BlinkSignal signal)
		{
			// A blink that arrives while OpenEyesTimer runs is dropped, not queued.
			if (!OpenEyesTimer.Enabled)
			{
				CloseEyesTimer.Start();
			}
		}

		private void blinkingFrequency_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// SelectionChangeCommitted comes from a user pick, so the index is a row of the
			// current DataSource and therefore of blinkIndexMap.
			EyeService.BlinkingFrequency newFrequency = blinkIndexMap[blinkingFrequency.SelectedIndex];
			eyeService.SetBlinkingFrequency(newFrequency);
		}

		private void OnLidStatusChanged(EyelidStatusEnum blinkingMode)
		{
			// Until UpdateGUIFromCapabilities has filled the items, status changes are ignored
			// entirely, including the blink-rate rebuild below.
			if (EyesComboBox.Items.Count == 0)
			{
				return;
			}

			foreach (ComboBoxItem item in EyesComboBox.Items)
			{
				// Tags are compared to the enum's string form; if none matches, the previous
				// selection stays.
				if (item.Tag.ToString() == EyelidStatusEnumToString(blinkingMode))
				{
					EyesComboBox.SelectedItem = item;
					break;
				}
			}

			bool flag;
			// flag decides whether the blink state is reset. CLOSED resets only on the first
			// change, when ImageIndex moves to 0, so a repeated CLOSED does nothing.
			// OpenProximalBlink resets unless ImageIndex is already 2. Every other status always
			// resets.
			if (blinkingMode == EyelidStatusEnum.CLOSED)
			{
				flag = (ImageIndex != 0);
				ImageIndex = 0;
			}
			else if (blinkingMode == EyelidStatusEnum.OpenProximalBlink)
			{
				flag = (ImageIndex != 2);
				ImageIndexMax = 2;
			}
			else
			{
				flag = true;
				ImageIndexMax = 3;
			}

			if (flag)
			{
				RefreshBlinkSignalState();
				eyeService.ResetLastestBlinkSignal();
			}

			// Reads the new status back from eyeService.EyelidStatus rather than from the
			// parameter.
			UpdateBlinkFrequencyCombo();
			SwitchPicture();
		}

		private void OnLightSensitivityChanged(EyeLightSensitivityEnum lightSensitivity)
		{
			foreach (ComboBoxItem item in responseComboBox.Items)
			{
				// The match relies on the manikin's choice strings being spelled like the enum's
				// ToString().
				if (item.Tag.ToString() == lightSensitivity.ToString())
				{
					responseComboBox.SelectedItem = item;
					break;
				}
			}
		}

		private void ManualModeEyeControl_Load(object sender, EventArgs e)
		{
			eyeService.TriggerEventsWithInitialState();
			RefreshPupilsLink();
			// Guards against the double run: the greyed images are built only on the first call.
			if (origBlinkingImage == null)
			{
				origBlinkingImage = BlinkingPictureBox.Image;
				origResponseImage = ResponsePictureBox.Image;
				origLinkImage = LinkPictureBox.Image;
				createDiasabledImage(BlinkingPictureBox.Image);
				disabledResponseImage = createDiasabledImage(ResponsePictureBox.Image);
				disabledLinkImage = createDiasabledImage(LinkPictureBox.Image);
				disabledPupilImages = new ImageList(components);
				// White is passed as the mask colour for each greyed pupil image.
				disabledPupilImages.Images.Add(
					createDiasabledImage(this.pupilImages.Images[0]), Color.White);
				disabledPupilImages.Images.Add(
					createDiasabledImage(this.pupilImages.Images[1]), Color.White);
				disabledPupilImages.Images.Add(
					createDiasabledImage(this.pupilImages.Images[2]), Color.White);
				disabledPupilImages.TransparentColor = Color.Transparent;
				// The keys mirror pupilImages, so both lists can be swapped into the combos.
				disabledPupilImages.Images.SetKeyName(0, "pupil_small.jpg");
				disabledPupilImages.Images.SetKeyName(1, "pupil_medium.jpg");
				disabledPupilImages.Images.SetKeyName(2, "pupil_large.jpg");
			}
		}

		private void responseComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ComboBoxItem selectedItem = (ComboBoxItem)responseComboBox.SelectedItem;
			eyeService.SetLightSensitivity(selectedItem.Tag.ToString());
		}

		private void BlinkButton_Click(object sender, EventArgs e)
		{
			eyeService.Blink(EyeService.BlinkSignal.OpenAndClosing);
		}

		/// <summary>
		/// Refresh blink interval
		/// </summary>
		private void RefreshBlinkSignalState()
		{
			// Uses the same timer guard as OnBlinked, then asks the service to refresh the blink
			// rate.
			if (!OpenEyesTimer.Enabled)
			{
				CloseEyesTimer.Start();
			}

			eyeService.RefreshBlinkingFrequency();
		}

		private void EyeWasClosed()
		{
			// After shutdown the blink cycle stops here, so OpenEyesTimer is never started again.
			if (eyeService.ShutDown)
			{
				return;
			}

			// OpenEyesTimer starts only when the close phase is no longer running.
			if (!CloseEyesTimer.Enabled)
			{
				// start timer to wait for eyes open signal
				OpenEyesTimer.Start();
			}
		}

		public override void UpdateGUIFromCapabilities()
		{
			Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum manikinType = SessionManager.get().ManikinType;
			leftPupilSizeComboBox.Visible = IsParameterSupported(AllResponsesEnum.ZalrevelResponseEyesPupilSizeLeft);
			rightPupilSizeComboBox.Visible = IsParameterSupported(AllResponsesEnum.ZalrevelResponseEyesPupilSizeRight);
			// The link toggle needs both pupils, since linking copies the right pupil's size to
			// the left.
			LinkPictureBox.Visible = IsParameterSupported(AllResponsesEnum.ZalrevelResponseEyesPupilSizeLeft) && IsParameterSupported(AllResponsesEnum.ZalrevelResponseEyesPupilSizeRight);
			responseComboBox.Visible = IsParameterSupported(AllResponsesEnum.ZalrevelResponseEyesLightSensitivity);
			ResponsePictureBox.Visible = IsParameterSupported(AllResponsesEnum.ZalrevelResponseEyesLightSensitivity);
			blinkingFrequency.Visible = IsParameterSupported(AllResponsesEnum.ZalrevelResponseEyesBlinkRate);
			BlinkingPictureBox.Visible = IsParameterSupported(AllResponsesEnum.ZalrevelResponseEyesBlinkRate);
			EyesComboBox.Visible = IsParameterSupported(AllResponsesEnum.ZalrevelResponseEyesEyelidStatus);
			// The whole row is hidden only when all five combo boxes are hidden; picture boxes are
			// not counted.
			if (!EyesComboBox.Visible && !blinkingFrequency.Visible && !responseComboBox.Visible && !rightPupilSizeComboBox.Visible && !leftPupilSizeComboBox.Visible)
			{
				sizeFrequencyContainer.Visible = false;
			}
			else
			{
				sizeFrequencyContainer.Visible = true;
			}

			if (responseComboBox.Visible)
			{
				responseComboBox.DisplayMember = "Content";
				List<string> choices = Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().GetChoices(AllResponsesEnum.ZalrevelResponseEyesLightSensitivity, manikinType, null);
				// A null choices list keeps the previous items. The blink-rate rows are not
				// rebuilt here; only UpdateBlinkFrequencyCombo rebuilds them.
				if (choices != null)
				{
					responseComboBox.Items.Clear();
					foreach (string value in choices)
					{
						ComboBoxItem newItem = new ComboBoxItem();
						newItem.Content = Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesLightSensitivity), value);
						// Tag keeps the raw choice string for the service; Content holds the
						// translated text shown through DisplayMember.
						newItem.Tag = value;
						responseComboBox.Items.Add(newItem);
					}

					eyeService.RefreshLightSensitivity();
				}
			}

			if (EyesComboBox.Visible)
			{
				EyesComboBox.DisplayMember = "Content";
				List<string> choices2 = Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().GetChoices(AllResponsesEnum.ZalrevelResponseEyesEyelidStatus, manikinType, null);
				if (choices2 != null)
				{
					EyesComboBox.Items.Clear();
					foreach (string value2 in choices2)
					{
						ComboBoxItem newItem2 = new ComboBoxItem();
						newItem2.Content = Translator.responseValueTranslate(AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEyesEyelidStatus), value2);
						newItem2.Tag = value2;
						EyesComboBox.Items.Add(newItem2);
					}

					eyeService.RefreshLidStatus();
				}
			}

			Tools.UpdateDropDownWidth(responseComboBox);
			Tools.UpdateDropDownWidth(blinkingFrequency);
			Tools.UpdateDropDownWidth(EyesComboBox);
		}

		protected override void DisableControls()
		{
			SetControlsEnabled(bState: false);
		}

		protected override void EnableControls()
		{
			SetControlsEnabled(bState: true);
		}

		private void SetControlsEnabled(bool bState)
		{
			rightPupilSizeComboBox.Enabled = bState;
			LinkPictureBox.Enabled = bState;
			responseComboBox.Enabled = bState;
			// Enabling does not free the left pupil while the pupils are linked. Only the pupil,
			// link and response controls are switched here.
			leftPupilSizeComboBox.Enabled = (bState && !eyeService.LinkedPupils);
			imagesEnabled(bState);
		}

		private Image createDiasabledImage(Image origImage)
		{
			// By default the greyed image is drawn over the control's own BackColor, which the
			// designer sets to white.
			return createDiasabledImage(origImage, BackColor);
		}

		private Image createDiasabledImage(Image origImage, Color backColor)
		{
			// Drawing is done on a clone, so the original image stays usable when the controls are
			// enabled again.
			Image image = (Image)origImage.Clone();
			ControlPaint.DrawImageDisabled(Graphics.FromImage(image), image, 0, 0, backColor);
			return image;
		}

		private void imagesEnabled(bool enabled)
		{
			// The greyed images exist only after ManualModeEyeControl_Load has run; before that,
			// null images are assigned.
			if (!enabled)
			{
				eyesSizeFrequencyContainer.BackColor = DisabledBackgroundColor;
				ResponsePictureBox.Image = disabledResponseImage;
				LinkPictureBox.Image = disabledLinkImage;
				rightPupilSizeComboBox.ImageList = disabledPupilImages;
				leftPupilSizeComboBox.ImageList = disabledPupilImages;
			}
			else
			{
				eyesSizeFrequencyContainer.BackColor = EnabledBackgroundColor;
				ResponsePictureBox.Image = origResponseImage;
				LinkPictureBox.Image = origLinkImage;
				rightPupilSizeComboBox.ImageList = pupilImages;
				leftPupilSizeComboBox.ImageList = pupilImages;
			}
		}

		protected override void OnPausedChanged(bool paused)
		{
			Paused = paused;
		}

		protected void RefreshPupilsLink()
		{
			// Takes the link state from the service rather than from the left combo, so the two
			// match after setup.
			bool linkedPupils = eyeService.LinkedPupils;
			leftPupilSizeComboBox.Enabled = !linkedPupils;
			LinkPictureBox.BackgroundImage = ((!linkedPupils) ? Properties.Resources.brokenLink : Properties.Resources.link);
		}

		private void tableLayoutPanel2_Resize(object sender, EventArgs e)
		{
			int width = eyesSizeFrequencyContainer.Size.Width;
			// Example: with frequencyPanel 300 px and sizePanel 250 px, 910 px are needed. At a
			// width of 800 px, column 0 becomes 100 percent; at 1000 px it is fixed at 360 px.
			int totalWidthNeeded = frequencyPanel.Width + sizePanel.Width + 360;
			
			
			if (width < totalWidthNeeded)
			{
				eyesSizeFrequencyContainer.ColumnStyles[0].Width = 100f;
				eyesSizeFrequencyContainer.ColumnStyles[0].SizeType = SizeType.Percent;
			}
			else
			{
				eyesSizeFrequencyContainer.ColumnStyles[0].Width = 360f;
				eyesSizeFrequencyContainer.ColumnStyles[0].SizeType = SizeType.Absolute;
			}
		}

		public override void SimulateUserChangedPupilSize(int leftIndex, int rightIndex)
		{
			// Callers may be on another thread, so the call is sent back onto the UI thread with
			// Invoke. Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
			// the service is not changed.
			if (InvokeRequired)
			{
				Invoke((Action<int, int>)SimulateUserChangedPupilSize, leftIndex, rightIndex);
			}
			else
			{
				// The right pupil is set before the left.
				rightPupilSizeComboBox.SelectedIndex = rightIndex;
				leftPupilSizeComboBox.SelectedIndex = leftIndex;
			}
		}

		public override void SimulateUserChangedBlinkingFrequency(int freqIndex)
		{
			if (InvokeRequired)
			{
				Invoke((Action<int>)SimulateUserChangedBlinkingFrequency, freqIndex);
			}
			else
			{
				blinkingFrequency.SelectedIndex = freqIndex;
			}
		}

		public override void SimulateUserChangedBlinkingMode(int modeIndex)
		{
			if (InvokeRequired)
			{
				Invoke((Action<int>)SimulateUserChangedBlinkingMode, modeIndex);
			}
			else
			{
				EyesComboBox.SelectedIndex = modeIndex;
			}
		}

		public override void SimulateUserChangedSensitivity(int index)
		{
			if (InvokeRequired)
			{
				Invoke((Action<int>)SimulateUserChangedSensitivity, index);
			}
			else
			{
				responseComboBox.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Shuts the manikin's eyes for a moment, as at a sneeze: the lids close after delay ms and
		/// go back to how they were duration ms later.
		/// </summary>
		public async void ShutEyes(int duration, int delay)
		{
			await System.Threading.Tasks.Task.Delay(delay);
			// The status is read after the delay, so the lids return to whatever was current when
			// they closed. A change made during the duration is overwritten. Being async void, the
			// method gives the caller nothing to await and no exception to catch.
			string lids = eyeService.EyelidStatus;
			eyeService.SetLidStatus(Zalrevel.ScenarioFileLib.Enumerations.EyelidStatusEnumToString(Zalrevel.ScenarioFileLib.Enumerations.EyelidStatusEnum.CLOSED));
			await System.Threading.Tasks.Task.Delay(duration);
			eyeService.SetLidStatus(lids);
		}
	}
}
