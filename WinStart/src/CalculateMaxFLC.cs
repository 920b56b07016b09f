/*
 * Runs the maximum full-load-current dialog for one product and its distributor. InitMaxFLCValues
 * attaches a CalcSelectDialog, fills it with the product's models and default inputs, and
 * registers a handler for each field, checkbox and button. Each input handler parses the new text
 * and checks it against the product's limits. It then either restores the last accepted value or
 * stores the new one in the inherited calculator fields and calls UpdateResults. UpdateResults
 * lowers the start frequency until a start cycle fits in an hour, runs the inherited thermal
 * search for the selected model, and writes the current, IEC rating and power dissipation back to
 * the dialog. Copy and print build a text report from the same state, so InitMaxFLCValues must run
 * before anything else.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using WinStartLibrary;
using StarterCalculations;

namespace WinStart
{
	/// <summary>
	/// Adds the dialog, product and distributor bindings to the inherited calculator, whose public
	/// fields (start_freq, start_time, amb_temp and the rest) hold the accepted inputs and the last
	/// results that every handler and report method reads.
	/// </summary>
	public class CalculateMaxFLC : MaxFlcCalculator
	{
		public double motor_flc;
		/// <summary>
		/// Duty cycle in whole percent; only InitMaxFLCValues and DutyCycleChanged set it, and
		/// UpdateOffTime turns it into off_time.
		/// </summary>
		public int duty_cycle;
		public bool too_large;
		/// <summary>
		/// Index into ProductPtr.ModelList of the model that UpdateResults and the report texts
		/// use; InitMaxFLCValues sets it to 0 and OnModelIndexChanged replaces it.
		/// </summary>
		public int ModelIndex;

		/// <summary>
		/// Set by UpdateResults and reused unchanged by GetRatingText and GetPowerText, so the
		/// report repeats the last computed results.
		/// </summary>
		public string IECRatingText;
		public string PowerText;

		/// <summary>
		/// Attached by InitMaxFLCValues; every handler and UpdateResults dereference it, so that
		/// method must run before any of them.
		/// </summary>
		private CalcSelectDialog MaxFLCDlg;
		private ProductRecord ProductPtr;
		private DistributorRecord DistributorPtr;

		/// <summary>
		/// Only stores the product and distributor; no dialog is attached and no inputs are set
		/// until InitMaxFLCValues runs.
		/// </summary>
		public CalculateMaxFLC(ProductRecord Product, DistributorRecord Distributor)
		{
			DistributorPtr = Distributor;
			ProductPtr = Product;

			return;
		}


		/// <summary>
		/// Feeds the stored parameters of one model to the inherited search. Unlike UpdateResults
		/// it neither clears full_load_I and the temperatures nor derates rthha for altitude, so
		/// the search starts from whatever current the previous calculation left.
		/// </summary>
		public double calc_max_flc(int ModelIndex)
		{
			double result;

			result = this.calc_max_flc(
				ProductPtr.ModelList[ModelIndex].vto,
				ProductPtr.ModelList[ModelIndex].rt,
				ProductPtr.ModelList[ModelIndex].rthjc,
				ProductPtr.ModelList[ModelIndex].rthch,
				ProductPtr.ModelList[ModelIndex].av_current,
				ProductPtr.ModelList[ModelIndex].rms_current,
				ProductPtr.ModelList[ModelIndex].rthha,
				ProductPtr.ModelList[ModelIndex].mass,
				ProductPtr.ModelList[ModelIndex].flc,
				ProductPtr.ModelList[ModelIndex].tj,
				ProductPtr.ModelList[ModelIndex].max_current,
				ProductPtr.ModelList[ModelIndex].adjust_ratio);

			return result;
		}

		public void InitMaxFLCValues(CalcSelectDialog maxFLCDlg)
		{
			ModelRecord[] Models;
			ModelRecord[] StarterModels = null;
			bool showBypassed;
			bool showNonBypassed;
			ModelRecord model1;
			ModelRecord model2 = null;
			Models = null;
			model1 = null;
			string[ ] modelNames;

			MaxFLCDlg = maxFLCDlg;

			showBypassed = false;
			showNonBypassed = false;

			// The loops below make the first argument to InitMaxFLCCalc true when any model is
			// six-wire and the second true when any model lacks an internal bypass; an empty model
			// list leaves both false.
			StarterModels = this.ProductPtr.ModelList;

			for( int iTemp = 0; iTemp < StarterModels.Length; iTemp++)
			{
				model2 = StarterModels[iTemp];
				if(!model2.InternalBypass)
				{
					showNonBypassed = true;
				}
			}

			Models = this.ProductPtr.ModelList;
			for( int iTemp = 0; iTemp < Models.Length; iTemp++)
			{
				model1 = Models[iTemp];
				if(model1.SixWire == true )
				{
					showBypassed = true;
				}
			}

			MaxFLCDlg.InitMaxFLCCalc(showBypassed, showNonBypassed);
			// The checkbox states follow model 0, the model selected first, so ModelList must hold
			// at least one entry or the indexing below throws.
			this.ModelIndex = 0;

			if(ProductPtr.ModelList[0].InternalBypass == false)
			{
				MaxFLCDlg.MaxFLCBypassCheckBoxEnabled = true;
			}
			else
			{
				MaxFLCDlg.MaxFLCBypassCheckBoxEnabled = false;
			}

			if(ProductPtr.ModelList[0].SixWire == true)
			{
				MaxFLCDlg.MaxFLCInsideDeltaCheckBoxEnabled = true;
			}
			else
			{
				MaxFLCDlg.MaxFLCInsideDeltaCheckBoxEnabled = false;
			}

			// From here on each dialog event calls a handler of this class, so editing a field
			// validates it and recalculates.
			MaxFLCDlg.ModelIndexUpdated = new WinStartDelegates.DialogUpdateDelegate(OnModelIndexChanged);
			MaxFLCDlg.StartsPerHrUpdated = new WinStartDelegates.DialogUpdateDelegate( OnStartPerHourChanged);
			MaxFLCDlg.StartCrrntUpdated = new WinStartDelegates.DialogUpdateDelegate(OnStartCurrentChanged);
			MaxFLCDlg.StartTimeUpdated = new WinStartDelegates.DialogUpdateDelegate(OnStartTimeChanged);
			MaxFLCDlg.DutyCycleUpdated = new WinStartDelegates.DialogUpdateDelegate( DutyCycleChanged);
			MaxFLCDlg.StopTimeUpdated = new WinStartDelegates.DialogUpdateDelegate(OnStopTimeChanged);
			MaxFLCDlg.AltitudeUpdated = new WinStartDelegates.DialogUpdateDelegate(OnAltitudeChanged);
			MaxFLCDlg.AmbTempUpdated = new WinStartDelegates.DialogUpdateDelegate(OnAmbTempChanged);
			MaxFLCDlg.SixWireUpdated = new WinStartDelegates.DialogCheckBoxDelegate( On6WireChanged);
			MaxFLCDlg.BypassedUpdated = new WinStartDelegates.DialogCheckBoxDelegate(OnBypassedChanged);
			MaxFLCDlg.CopyClicked = new WinStartDelegates.ClipBoardDelegate(SendToClipboard);
			MaxFLCDlg.PrintClicked = new WinStartDelegates.PrintDelegate(SendToPrinter);
			modelNames = new String[ProductPtr.NumModels];
			// load default alt, temp & duty cycle from ProductDataFile
			altitude   = ProductPtr.MaxFLCDialogValues.Altitude.Default;
			amb_temp   = ProductPtr.MaxFLCDialogValues.AmbientTemp.Default;
			duty_cycle = ProductPtr.MaxFLCDialogValues.DutyCycle.Default;

			start_current = ProductPtr.MaxFLCDialogValues.StartCurrent.Default;
			start_time = ProductPtr.MaxFLCDialogValues.StartTime.Default;
			start_freq = ProductPtr.MaxFLCDialogValues.StartsPerHour.Default;
			stop_time = ProductPtr.MaxFLCDialogValues.StopTime.Default;
			// The integer division by start_freq truncates: 33 % duty at 7 starts per hour gives
			// (int)2412 / 7 = 344 s, not 344.57. A start frequency of zero throws
			// DivideByZeroException.
			double doubleDutyCycle = (double)duty_cycle / 100.0;
			off_time = (int)(3600.0 - 3600.0*doubleDutyCycle) / start_freq;

			// Each field gets the digit count of its maximum; a maximum of 5000 gives 4.
			MaxFLCDlg.AltitudeChars =					ProductPtr.MaxFLCDialogValues.Altitude.Max.ToString().Length;
			MaxFLCDlg.AmbientTempChars =				ProductPtr.MaxFLCDialogValues.AmbientTemp.Max.ToString().Length;
			MaxFLCDlg.DutyCycleChars =					ProductPtr.MaxFLCDialogValues.DutyCycle.Max.ToString().Length;
			MaxFLCDlg.StartCurrentChars =				ProductPtr.MaxFLCDialogValues.StartCurrent.Max.ToString().Length;
			MaxFLCDlg.StartTimeChars =					ProductPtr.MaxFLCDialogValues.StartTime.Max.ToString().Length;
			MaxFLCDlg.StartsPerHourChars =				ProductPtr.MaxFLCDialogValues.StartsPerHour.Max.ToString().Length;
			MaxFLCDlg.StopTimeChars =					ProductPtr.MaxFLCDialogValues.StopTime.Max.ToString().Length;

			MaxFLCDlg.Altitude =					ProductPtr.MaxFLCDialogValues.Altitude.Default.ToString();
			MaxFLCDlg.AmbientTemp =					ProductPtr.MaxFLCDialogValues.AmbientTemp.Default.ToString();
			MaxFLCDlg.DutyCycle =					ProductPtr.MaxFLCDialogValues.DutyCycle.Default.ToString();
			MaxFLCDlg.StartCurrent =				ProductPtr.MaxFLCDialogValues.StartCurrent.Default.ToString();
			MaxFLCDlg.StartTime =					ProductPtr.MaxFLCDialogValues.StartTime.Default.ToString();
			MaxFLCDlg.StartsPerHour =				ProductPtr.MaxFLCDialogValues.StartsPerHour.Default.ToString();
			MaxFLCDlg.StopTime =					ProductPtr.MaxFLCDialogValues.StopTime.Default.ToString();

			// An exception while copying names, such as NumModels exceeding the list length, only
			// shows an error, and UpdateResults still runs afterwards.
			try
			{
				for( int iTemp = 0; iTemp < ProductPtr.NumModels; iTemp++)
				{
					modelNames[iTemp] = ProductPtr.ModelList[iTemp].ModelName;
				}
			
				MaxFLCDlg.FillModelList(modelNames);
			}
			catch(Exception)
			{
				WinStartMessage.ShowError("Model name exception in InitMaxFLCValues");
			}
			UpdateResults();
		}//end of method InitMaxFLCValues()


		/// <summary>
		/// NewValue goes through int.Parse, so non-numeric text throws FormatException.
		/// </summary>
		protected void OnModelIndexChanged(string NewValue)
		{
			int indexWork;
			indexWork = int.Parse(NewValue);
			if ((indexWork > this.ProductPtr.NumModels))
			{
				WinStartMessage.ShowWarning("Error - Model index out of range");
			}
			else
			{
				this.ModelIndex = indexWork;
				MaxFLCDlg.SelectedModel = ProductPtr.ModelList[ModelIndex];
				// A model with an internal bypass is always calculated as bypassed and its
				// checkbox is locked. Otherwise the checkbox state decides, and the duty cycle
				// text returns to the product default.
				if (this.ProductPtr.ModelList[ModelIndex].InternalBypass)
				{
					Bypassed = true;
					MaxFLCDlg.MaxFLCBypassCheckBoxEnabled = false;
				}
				else
				{
					Bypassed = MaxFLCDlg.BypassCheckedState;
					MaxFLCDlg.MaxFLCBypassCheckBoxEnabled = true;
					// load default duty cycle from ProductDataFile
					int defaultDutyCycle = this.ProductPtr.MaxFLCDialogValues.DutyCycle.Default;
					MaxFLCDlg.DutyCycle = defaultDutyCycle.ToString();
				}
				
				// Six-wire is used only when the model supports it and the inside-delta box is
				// checked.
				if (this.ProductPtr.ModelList[ModelIndex].SixWire)
				{
					SixWire = MaxFLCDlg.InsideDeltaCheckedState;
					MaxFLCDlg.MaxFLCInsideDeltaCheckBoxEnabled = true;
				}
				else
				{
					SixWire = false;
					MaxFLCDlg.MaxFLCInsideDeltaCheckBoxEnabled = false;
				}
				// Results are recalculated for the new model before SetMaxFLCApplicationValues is
				// called on the dialog.
				UpdateResults();
				MaxFLCDlg.SetMaxFLCApplicationValues();
				return;
			}



		}

		/// <summary>
		/// Each input handler follows one pattern: parse the text and check it against the
		/// inclusive Min and Max of the product's dialog values. It then either accepts the value
		/// and recalculates, or warns and puts the last accepted value back in the box. With a
		/// range of 1 to 60, entering 0 warns and restores the previous start_freq.
		/// </summary>
		protected void OnStartPerHourChanged(string NewValue)
		{
			int start_freq_Temp;
			start_freq_Temp = int.Parse(NewValue);

			int startFreqMin = this.ProductPtr.MaxFLCDialogValues.StartsPerHour.Min;
			int startFreqMax = this.ProductPtr.MaxFLCDialogValues.StartsPerHour.Max;

			if ((start_freq_Temp < startFreqMin) || (start_freq_Temp > startFreqMax))
			{
				ShowIntegerWarning(startFreqMin, startFreqMax);
				int start_freq_Pass = this.start_freq;
				MaxFLCDlg.StartsPerHour = start_freq_Pass.ToString();
				// When validation came from the Tab key, focus moves to the control before the
				// active one in tab order (forward false, wrapping).
				if (MaxFLCDlg.ValidateKey == System.Windows.Forms.Keys.Tab)
					MaxFLCDlg.SelectNextControl(MaxFLCDlg.ActiveControl, false, true, false, true);
			}
			else
			{
				this.start_freq = start_freq_Temp;
				this.UpdateResults();
			}
		}

		protected void OnStartCurrentChanged(string NewValue)
		{
			int start_current_Temp;
			start_current_Temp = int.Parse(NewValue);

			int startCurrentMin = this.ProductPtr.MaxFLCDialogValues.StartCurrent.Min;
			int startCurrentMax = this.ProductPtr.MaxFLCDialogValues.StartCurrent.Max;

			if ((start_current_Temp < startCurrentMin) || (start_current_Temp > startCurrentMax))
			{
				ShowIntegerWarning(startCurrentMin, startCurrentMax);
				double start_current_Pass = this.start_current;
				MaxFLCDlg.StartCurrent = start_current_Pass.ToString();
				if (MaxFLCDlg.ValidateKey == System.Windows.Forms.Keys.Tab)
					MaxFLCDlg.SelectNextControl(MaxFLCDlg.ActiveControl, false, true, false, true);
			}
			else
			{
				this.start_current = start_current_Temp;
				this.UpdateResults();
			}
		}

		protected void OnStartTimeChanged(string NewValue)
		{
			int start_time_Temp;
			start_time_Temp = int.Parse(NewValue);

			int startTimeMin = this.ProductPtr.MaxFLCDialogValues.StartTime.Min;
			int startTimeMax = this.ProductPtr.MaxFLCDialogValues.StartTime.Max;

			if ((start_time_Temp < startTimeMin) || (start_time_Temp > startTimeMax))
			{
				ShowIntegerWarning(startTimeMin, startTimeMax);
				double start_time_Pass = this.start_time;
				MaxFLCDlg.StartTime = start_time_Pass.ToString();
				if (MaxFLCDlg.ValidateKey == System.Windows.Forms.Keys.Tab)
					MaxFLCDlg.SelectNextControl(MaxFLCDlg.ActiveControl, false, true, false, true);
			}
			else
			{
				this.start_time = start_time_Temp;
				this.UpdateResults();
			}
		}

		protected void OnStopTimeChanged(string NewValue)
		{
			int stop_time_Temp;
			stop_time_Temp = int.Parse(NewValue);

			int stopTimeMin = this.ProductPtr.MaxFLCDialogValues.StopTime.Min;
			int stopTimeMax = this.ProductPtr.MaxFLCDialogValues.StopTime.Max;

			if ((stop_time_Temp < stopTimeMin) || (stop_time_Temp > stopTimeMax))
			{
				ShowIntegerWarning(stopTimeMin, stopTimeMax);
				double stop_time_Pass = this.stop_time;
				MaxFLCDlg.StopTime = stop_time_Pass.ToString();
				if (MaxFLCDlg.ValidateKey == System.Windows.Forms.Keys.Tab)
					MaxFLCDlg.SelectNextControl(MaxFLCDlg.ActiveControl, false, true, false, true);
			}
			else
			{
				this.stop_time = stop_time_Temp;
				this.UpdateResults();
			}
		}

		/// <summary>
		/// A new duty cycle changes off_time, so it is recomputed before the results.
		/// </summary>
		protected void DutyCycleChanged(string NewValue)
		{
			int duty_cycle_Pass;
			duty_cycle_Pass = int.Parse(NewValue);

			int dutyCycleMin = this.ProductPtr.MaxFLCDialogValues.DutyCycle.Min;
			int dutyCycleMax = this.ProductPtr.MaxFLCDialogValues.DutyCycle.Max;

			if ((duty_cycle_Pass < dutyCycleMin) || (duty_cycle_Pass > dutyCycleMax))
			{
				ShowIntegerWarning(dutyCycleMin, dutyCycleMax);
				int duty_cycle_Value = this.duty_cycle;
				MaxFLCDlg.DutyCycle = duty_cycle_Value.ToString();
				if (MaxFLCDlg.ValidateKey == System.Windows.Forms.Keys.Tab)
					MaxFLCDlg.SelectNextControl(MaxFLCDlg.ActiveControl, false, true, false, true);
			}
			else
			{
				this.duty_cycle = duty_cycle_Pass;
				this.UpdateOffTime();
				this.UpdateResults();
			}
		}

		protected void OnAltitudeChanged(string NewValue)
		{
			int altitude_Pass;
			altitude_Pass = int.Parse(NewValue);

			int altitudeMin = this.ProductPtr.MaxFLCDialogValues.Altitude.Min;
			int altitudeMax = this.ProductPtr.MaxFLCDialogValues.Altitude.Max;


			if ((altitude_Pass < altitudeMin) || (altitude_Pass > altitudeMax))
			{
				ShowIntegerWarning(altitudeMin, altitudeMax);
				double altitude_Value = this.altitude;
				MaxFLCDlg.Altitude = altitude_Value.ToString();
				if (MaxFLCDlg.ValidateKey == System.Windows.Forms.Keys.Tab)
					MaxFLCDlg.SelectNextControl(MaxFLCDlg.ActiveControl, false, true, false, true);
			}
			else
			{
				this.altitude = altitude_Pass;
				this.UpdateResults();
			}
		}

		protected void OnAmbTempChanged(string NewValue)
		{
			int amb_temp_Pass;
			amb_temp_Pass = int.Parse(NewValue);

			int ambientTempMin = this.ProductPtr.MaxFLCDialogValues.AmbientTemp.Min;
			int ambientTempMax = this.ProductPtr.MaxFLCDialogValues.AmbientTemp.Max;

			if ((amb_temp_Pass < ambientTempMin) || (amb_temp_Pass > ambientTempMax))
			{
				ShowIntegerWarning(ambientTempMin, ambientTempMax);
				double amb_temp_Value = this.amb_temp;
				MaxFLCDlg.AmbientTemp = amb_temp_Value.ToString();
				if (MaxFLCDlg.ValidateKey == System.Windows.Forms.Keys.Tab)
					MaxFLCDlg.SelectNextControl(MaxFLCDlg.ActiveControl, false, true, false, true);
			}
			else
			{
				this.amb_temp = amb_temp_Pass;
				this.UpdateResults();
			}
		}
	
		/// <summary>
		/// Checkbox handlers need no range check: they copy the state into the inherited flag and
		/// recalculate.
		/// </summary>
		protected void OnBypassedChanged([MarshalAs(UnmanagedType.U1)] bool CheckedState)
		{
			this.Bypassed = CheckedState;
			this.UpdateResults();
		}

		protected void On6WireChanged([MarshalAs(UnmanagedType.U1)] bool CheckedState)
		{
			this.SixWire = CheckedState;
			this.UpdateResults();
		}

		/// <summary>
		/// off_time is the hour minus the duty time, divided among the starts in whole seconds: 50
		/// % at 10 starts per hour gives 1800 / 10 = 180 s.
		/// </summary>
		protected void UpdateOffTime()
		{
			double doubleDutyCycle = (double)this.duty_cycle / 100.0;
			this.off_time = (int)(3600.0 - 3600.0 * doubleDutyCycle) / this.start_freq; 
		}

		/// <summary>
		/// Recomputes every displayed result from the selected model and the accepted inputs. Order
		/// matters: rthha is derated before the search, start_freq is corrected before off_time and
		/// run_time are derived from it, and the thermal state is cleared so the search climbs from
		/// zero amps.
		/// </summary>
		protected void UpdateResults()
		{
			double result;
			bool bailOutWatchdog;
			bool showedIsFreqParameterWarning;

			double vto = ProductPtr.ModelList[ModelIndex].vto;
			double rt = ProductPtr.ModelList[ModelIndex].rt;
			double rthjc = ProductPtr.ModelList[ModelIndex].rthjc;
			double rthch = ProductPtr.ModelList[ModelIndex].rthch;
			double av_current = ProductPtr.ModelList[ModelIndex].av_current;
			double rms_current = ProductPtr.ModelList[ModelIndex].rms_current;
			double rthha = ProductPtr.ModelList[ModelIndex].rthha;
			double mass = ProductPtr.ModelList[ModelIndex].mass;
			double max_current = ProductPtr.ModelList[ModelIndex].max_current;
			double flc = ProductPtr.ModelList[ModelIndex].flc;
			double tj = ProductPtr.ModelList[ModelIndex].tj;
			double adjust_ratio = ProductPtr.ModelList[ModelIndex].adjust_ratio;

			// Above 1000 m the heatsink resistance is scaled by its altitude band's factor; 2200 m
			// falls in the 2000 to 2500 band and is multiplied by about 1.258.
			rthha = this.CheckRthha(rthha);

			// start_current is a percentage of FLC, so 350 gives a start ratio of 3.5.
			start_ratio = start_current/100.0;
			hs_temp = 0.0;
			junct_temp = 0.0;
			power_start = 0.0;
			power_run = 0.0;
			// Zeroing full_load_I and the temperatures makes the inherited search start afresh
			// instead of from the previous model's result.
			full_load_I = 0.0;

			temp_1 = 0.0;
			temp_2 = 0.0;
			temp_3 = 0.0;
			temp_4 = 0.0;
			last_temp_2 = 0.0;
			last_temp_4 = 0.0;

			bailOutWatchdog = false;
			showedIsFreqParameterWarning = false;

			//Parameter checks
			if ((start_freq * (start_time + stop_time)) >= 3600.0)
			{
				// set to maximum
				bailOutWatchdog = true;
			}
			
			// The check above catches starts and stops that fill the whole hour; 100 starts of 30
			// s plus 10 s need 4000 s. This one catches fewer seconds left over than there are
			// starts.
			if ((3600.0 - (start_time + stop_time) * start_freq) <= start_freq)
			{
				// set to maximum
				bailOutWatchdog = true;
			}

			// The frequency is cut to one below the number of cycles that fit: 3600 / (30 + 10) =
			// 90, so 100 becomes 89, and the dialog shows it.
			if (bailOutWatchdog == true)
			{
				WinStartMessage.ShowWarning(FileManager.GetString("dlg_invalid_params") + Environment.NewLine + FileManager.GetString("dlg_starts_perhour_change"));
				showedIsFreqParameterWarning = true;
				start_freq = (int)((double)3600.0 / (double)(start_time + stop_time));
				// The compound assignment decrements the field itself; the local only carries the
				// new value to the dialog.
				int start_freq_Temp = start_freq -= 1;
				this.MaxFLCDlg.StartsPerHour = start_freq_Temp.ToString();
			}

			this.UpdateOffTime();

			// 3600/start_freq is integer division. If off_time exceeds what remains of a cycle
			// after starting and stopping, the frequency drops by one until it fits. With 10 %
			// duty, a 30 s start and a 30 s stop, 10 starts give off 324 > 360 − 60 = 300. The
			// loop ends at 6, where off 540 equals 600 − 60.
			if (off_time > ( 3600/start_freq -(start_time+stop_time)))
			{
				// The warning is shown at most once per recalculation.
				if (showedIsFreqParameterWarning == false)
				{
					WinStartMessage.ShowWarning(FileManager.GetString("dlg_invalid_params") + Environment.NewLine + FileManager.GetString("dlg_starts_perhour_change"));
				}

				while( off_time > ( 3600/start_freq - (start_time + stop_time)))
				{
					start_freq -= 1;
					
					// The frequency never drops below 1, so the later divisions by start_freq stay
					// defined.
					if(start_freq == 0)
					{
						start_freq = 1;
						break;
					}

					this.UpdateOffTime();
				}

				int start_freq_Temp = start_freq;
				this.MaxFLCDlg.StartsPerHour = start_freq_Temp.ToString();
			}

			// run_time is what remains of a cycle. A value under one second, negative ones
			// included, becomes zero; in the 6-start example, 600 − 60 − 540 gives 0.
			run_time = 3600/start_freq - start_time - stop_time - off_time;
			if (run_time < 1.0)
			{
				run_time = 0.0;
			}

			// Called with the derated rthha; the returned inline maximum FLC is also left in
			// full_load_I.
			result = calc_max_flc(vto, rt, rthjc, rthch, av_current, rms_current, rthha, mass, flc, tj, max_current, adjust_ratio);
			
			// Inside delta shows 1.5 times the inline value with one decimal, so 100 A becomes
			// 150.0, and marks the inline result N/A; otherwise the reverse.
			if(SixWire)
			{
				MaxFLCDlg.MaxFLCInlineResult = "N/A";
				MaxFLCDlg.InlineLabelEnabled = false;

				MaxFLCDlg.InsideDeltaLabelEnabled = true;
				double dblNumberToTextFormat = (result * 3.0/2.0);
				MaxFLCDlg.MaxFLCInsideDeltaResult = dblNumberToTextFormat.ToString("F1");
			}
			else
			{
				MaxFLCDlg.MaxFLCInsideDeltaResult = "N/A";
				MaxFLCDlg.InlineLabelEnabled = true;
				MaxFLCDlg.InsideDeltaLabelEnabled = false;
				MaxFLCDlg.MaxFLCInlineResult = result.ToString("F1");
			}

			// The power and IEC texts are kept in fields so the copy and print report repeats
			// exactly what the dialog shows.
			PowerText = GetPowerResult(ProductPtr.ModelList[ModelIndex].pd);
			
			MaxFLCDlg.PowerResult = PowerText;

			IECRatingText = GetIECResult(result);
			
			MaxFLCDlg.IECResult = IECRatingText;
			return;
		}//end UpdateResults

		protected void SendToClipboard()
		{
			Clipboard.SetDataObject(GetOutputText(false));

			WinStartMessage.ShowInfo(FileManager.GetString("dlg_clipboard_mssg"));
		}

		/// <summary>
		/// Builds the report in a fixed order. The duty cycle line appears only when not bypassed,
		/// and the application and voltage lines only when the dialog returns non-null text.
		/// </summary>
		protected string GetOutputText(bool DistributorDetails)
		{
			string value = null;
			value = DistributorPtr.DistributorName + " " + FileManager.GetString("clip_starter_selection") + "\n\n";

			value += GetVersionText() + "\n";
			value += GetDateTimeText() + "\n\n";


			if (CalcSelectDialog.GetMaxFLCApplicationName() != null)
			{
				value += FileManager.GetString("clip_application") + ": " + CalcSelectDialog.GetMaxFLCApplicationName()+ "\n";
			}
			
			// The motor FLC line prints full_load_I, the inline value of the last calculation,
			// even in inside-delta mode.
			value += GetMotorFLCText() + "\n";

			value += GetConnectionText() + "\n";

			value += GetStartFreqText() + "\n";

			value += GetStartCrrntText() + "\n";

			value += GetStartTimeText() + "\n";

			value += GetStopTimeText() + "\n";

			if (this.Bypassed == false)
			{
				value += GetDutyCycleText() + "\n";
			}

			value += GetAmbTempText() + "\n";

			value += GetAltitudeText() + "\n\n";

			value += GetModelText() + "\n";
			
			if (MaxFLCDlg.GetMaxFLCVoltageRangeText() != null)
			{
				value += FileManager.GetString("dlg_voltage") + ": " + MaxFLCDlg.GetMaxFLCVoltageRangeText() + "\n";
			}

			value += GetRatingText() + "\n";

			value += GetPowerText() + "\n\n\n";

			return value;
		}

		protected string GetDateTimeText()
		{
			string value;
			DateTime timeToday = DateTime.Now;
			value = FileManager.GetString("clip_date_time") + ": " + DateTime.Now.ToLongDateString() + ", " + timeToday.ToShortTimeString();

			return value;
		}

		protected string GetVersionText()
		{
			string value;

			value = FileManager.ApplicationName + ": " + FileManager.GetString("clip_version") + " " + DistributorPtr.ApplicationVersionString;

			return value;
		}

		protected string GetModelText()
		{
			string modelValue = null;
			
			modelValue = ProductPtr.ModelList[this.ModelIndex].ModelName;
			
			string value = FileManager.GetString("clip_starter_model") + ": " + modelValue;

			return value;
		}

		protected string GetMotorFLCText()
		{
			string value;
			value = FileManager.GetString("dlg_motor_flc") + ": " + this.full_load_I.ToString("F1") + " " + FileManager.GetString("dlg_amperes");
			return value;
		}

		protected string GetConnectionText()
		{
			string value = null;
			value = FileManager.GetString("clip_connect_method") + ": ";

			if (this.Bypassed)
			{
				value += FileManager.GetString("dlg_bypassed") + ", ";
			}
			else
			{
				value += FileManager.GetString("clip_non_bypassed") + ", ";
			}
			if (this.SixWire)
			{
				value += FileManager.GetString("dlg_inside_delta");
			}
			else
			{
				value += FileManager.GetString("clip_inline");
			}
			return value;
		}

		protected string GetStartFreqText()
		{
			string value = null;
			value = FileManager.GetString("clip_start_frequency") + ": ";
			value += this.start_freq.ToString("F0") + " " + FileManager.GetString("dlg_starts_per_hour");
			return value;
		}

		protected string GetStartCrrntText()
		{
			string value;
			value = FileManager.GetString("dlg_start_current") + ": " + this.start_current.ToString("F0") + " " + FileManager.GetString("clip_percent");
			return value;
		}

		protected string GetStartTimeText()
		{
			string value;
			value = FileManager.GetString("dlg_start_time") + ": " + this.start_time.ToString("F0") + " " + FileManager.GetString("dlg_seconds");
			return value;
		}

		protected string GetStopTimeText()
		{
			string value;
			value = FileManager.GetString("dlg_stop_time") + ": " + this.stop_time.ToString("F0") + " " + FileManager.GetString("dlg_seconds");
			return value;
		}

		protected string GetDutyCycleText()
		{
			string value;
			value = FileManager.GetString("dlg_duty_cycle") + ": " + this.duty_cycle.ToString("F0") + " " + FileManager.GetString("clip_percent");
			return value;
		}

		protected string GetAmbTempText()
		{
			string value;
			value = FileManager.GetString("dlg_amb_temp") + ": " + this.amb_temp.ToString("F0") + " " + FileManager.GetString("dlg_degrees_c");
			return value;
		}

		protected string GetAltitudeText()
		{
			string value;
			value = FileManager.GetString("dlg_altitude") + ": " + this.altitude.ToString("F0") + " " + FileManager.GetString("dlg_meters");
			return value;
		}

		protected string GetRatingText()
		{
			string value;
			value = FileManager.GetString("dlg_iec_60947") + ": " + this.IECRatingText;
			return value;
		}

		protected string GetPowerText()
		{
			string value;
			value = FileManager.GetString("dlg_power_dis") + ": " + this.PowerText + " " + FileManager.GetString("dlg_watts");
			return value;
		}

		/// <summary>
		/// Prints the same report text as the clipboard copy, titled with the application name.
		/// </summary>
		protected void SendToPrinter()
		{
			PrintManager thePrintManager = null;
			string printTitle = null;

			thePrintManager = new PrintManager();
			printTitle = FileManager.ApplicationName + " " + FileManager.GetString("clip_starter_selection");
			thePrintManager.PrintPage(printTitle, this.GetOutputText(false));

			return;
		}//end of method SendToPrinter

		/// <summary>
		/// Each X in the localized template is replaced by the minimum and each Y by the maximum
		/// before the warning is shown.
		/// </summary>
		protected void ShowIntegerWarning(int value1, int value2)
		{
			string warningMessage = null;
			warningMessage = FileManager.GetString("dlg_please_enter_int");
			warningMessage = warningMessage.Replace("X", value1.ToString());
			warningMessage = warningMessage.Replace("Y", value2.ToString());
			WinStartMessage.ShowWarning(warningMessage);
			}//end of method ShowIntegerWarning
	}// end of class definition
}//end of namespace WinStart
