/*
 * The maximum full-load-current calculation of a starter model: the thermal model of the
 * thyristors and heatsink over one start cycle, searched for the current that brings the
 * junction to its limit, then capped by the continuous, RMS and system ceilings.
 */
using System;

namespace StarterCalculations
{
	public class MaxFlcCalculator
	{
		public int start_freq;
		public double start_current;
		public double start_ratio;
		public double start_time;
		public double stop_time;
		public double off_time;
		public double run_time;
		public double hs_temp;
		public double junct_temp;
		public double amb_temp;
		public double power_start;
		public double power_run;
		public double full_load_I;
		public double temp_1;
		public double temp_2;
		public double temp_3;
		public double temp_4;
		public double last_temp_2;
		public double last_temp_4;
		public bool Bypassed;
		public bool SixWire;
		public double altitude;

		public double FLCResult;

		public double StartFrequency { get { return start_freq; } set { start_freq = (int)value; } }
		public double StartCurrent { get { return start_current; } set { start_current = value; } }
		public double StartRatio { get { return start_ratio; } set { start_ratio = value; } }
		public double StartTime { get { return start_time; } set { start_time = value; } }
		public double StopTime { get { return stop_time; } set { stop_time = value; } }
		public double OffTime { get { return off_time; } set { off_time = value; } }
		public double RunTime { get { return run_time; } set { run_time = value; } }
		public double AmbientTemp { get { return amb_temp; } set { amb_temp = value; } }
		public double Altitude { get { return altitude; } set { altitude = value; } }

		// The off time of one start: the part of the hour not on duty, shared between the starts.
		public double CalculateOffTime(int dutyCyclePercent, double startsPerHour)
		{
			return (int)(3600.0 - 3600.0 * (dutyCyclePercent / 100.0)) / (int)startsPerHour;
		}

		// With resetSearch the search starts afresh from flc and rthha is derated for the altitude.
		public double calc_max_flc(double flc, double vto, double rt, double rthjc, double rthch, double av_current, double rms_current,
						double rthha, double mass, double tj, double max_current, bool resetSearch, double adjust_ratio)
		{
			if (resetSearch)
			{
				this.full_load_I = flc;
				this.hs_temp = this.junct_temp = this.power_start = this.power_run = 0.0;
				this.temp_1 = this.temp_2 = this.temp_3 = this.temp_4 = this.last_temp_2 = this.last_temp_4 = 0.0;
				rthha = this.CheckRthha(rthha);
			}
			this.FLCResult = this.calc_max_flc(vto, rt, rthjc, rthch, av_current, rms_current, rthha, mass, flc, tj, max_current, adjust_ratio);
			return this.FLCResult;
		}

		protected double calc_max_flc(double vto, double rt, double rthjc, double rthch, double av_current, double rms_current,  
						double rthha, double mass, double flc, double tj, double max_current, double adjust_ratio)
		{
			this.temp_1 = this.temp_2 = this.temp_3 = this.temp_4 = 0.0;

			double OvershootWatchdog = 0.0;

			do //search for full_load_I
			{
				
				if(this.junct_temp < tj - 1.0) //more granular adjustment (one) far from the target
				{
					this.full_load_I += 0.1;
				}
				if(this.junct_temp < tj - 0.1) //more granular adjustment (two) near the target
				{
					this.full_load_I += 0.001;
				}
				if(this.junct_temp > tj + 0.1) 
				{
					this.full_load_I -= 1.0;
				}
				
				this.power_start = this.calc_start_power(vto, rt);
				this.power_run = this.calc_run_power(vto, rt);

				this.temp_2 = this.temp_4 = 0.0;

				do //search for temp_2
				{
					this.temp_1 = this.calc_hs_temp_1(rthha, mass);
					this.last_temp_2 = this.temp_2;
					this.temp_2 = this.calc_hs_temp_2(rthha, mass);
					this.temp_3 = this.calc_hs_temp_3(rthha, mass);
					this.last_temp_4 = this.temp_4;
					this.temp_4 = this.calc_hs_temp_4(rthha, mass);
					OvershootWatchdog += 1.0;
					if (OvershootWatchdog > 9.0E6) //bail out
					{
						break;
					}
				}//end of init do
				while (Math.Abs(this.last_temp_2) < Math.Abs(this.temp_2 * 0.999) 
					|| Math.Abs(this.last_temp_2) > Math.Abs(this.temp_2 / 0.999));
				//tolerance rate of 0.999 to minimize delays from too many iterations

				this.hs_temp = this.temp_2;
				this.junct_temp = this.calc_start_junct_temp(rthjc, rthch);

				OvershootWatchdog += 1.0 ;
				if(OvershootWatchdog > 9.0E+6) //we have waited too long - just bail out
				{
					break;
				}
			} //end of bulk do
			while( Math.Abs(this.junct_temp) < Math.Abs(tj - 0.1) || 
				Math.Abs(this.junct_temp) > Math.Abs(tj + 0.1));//end of bulk do, actually do while
			
			this.full_load_I *= adjust_ratio;	// IEC hardware adjustment factor used to conform to product variability

			//check continuous current
			this.check_continuous_current(vto, rt, tj, rthha, rthjc, rthch);

			//check rms current
			this.check_rms_current(rms_current, av_current);
			
			if (max_current < this.full_load_I)	// if system ceiling exists, use it
			{
				this.full_load_I = max_current;
			}

			this.power_start = this.calc_start_power(vto, rt);
			this.power_run = this.calc_run_power(vto, rt);

			return (this.full_load_I);
		}//end of calc_max_flc

		public string GetPowerResult(double pd)
		{
			double result;

			result = power_start * 6.0 * (start_time + stop_time) * start_freq/3600.0;
			result += power_run * 6.0 * (3600.0 - (start_freq*(start_time+stop_time) + start_freq * off_time))/3600.0;

			if (result < 6.0 * (power_run + ((start_time + stop_time) * power_start)/3600.0))
			{
				result = 6.0 * (power_run + ((start_time + stop_time) * power_start)/3600.0);
			}
			
			result = result * 1.1 + pd;

			return result.ToString("F1");
		}

		public string GetIECResult(double FLCresult)
		{
			string value = null;
			if (this.Bypassed)
			{
				if (this.SixWire)
				{
					value = ((FLCresult + 0.5)* 3.0/2.0 - 0.5).ToString("F0") + " A: AC53b: " + start_ratio.ToString("F1") +"-"+start_time.ToString()+": "+((int)(3600/start_freq - start_time)).ToString();
				}
				else
				{
					value = FLCresult.ToString("F0") + " A: AC53b: " + start_ratio.ToString("F1") +"-"+start_time.ToString()+": "+((int)(3600/start_freq - start_time)).ToString();
				}

			}
			else
			{
				if (this.SixWire)
				{
					value = ((FLCresult + 0.5)* 3.0/2.0 - 0.5).ToString("F0") + " A: AC53a: " + start_ratio.ToString("F1") +"-"+start_time.ToString()+": "+((int)(3600.0 - (off_time*start_freq))/36).ToString() +"-"+ start_freq.ToString();
				}
				else
				{
					value = FLCresult.ToString("F0") + " A: AC53a: " + start_ratio.ToString("F1") +"-"+start_time.ToString()+": "+((int)(3600.0 - (off_time*start_freq))/36).ToString() +"-"+ start_freq.ToString();
				}
			}

			return value;
		}

		protected double CheckRthha(double rthha)	// need to derate if application in High Altitude environemnt
		{
			double retVal = rthha;

			if (altitude >= 5500.0)
			{
				retVal *= 1.9277;
			}//end if
			if ((altitude >= 5000.0)&&(altitude <5500.0))
			{
				retVal *= 1.9277000427246094;
			}//end if
			if ((altitude >=4500.0)&&(altitude<5000.0))
			{
				retVal *= 1.746999979019165;
			}//end if
			if ((altitude >= 4000)&&(altitude<4500.0))
			{
				retVal *= 1.601099967956543;
			}//end if
			if ((altitude >= 3500.0)&&(altitude<4000.0))
			{
				retVal *= 1.4800000190734863;
			}//enf if
			if ((altitude >= 3000.0)&&(altitude <3500.0))
			{
				retVal *= 1.378999948501587;
			}//end if
			if ((altitude >= 2500.0)&&(altitude <3000.0))
			{
				retVal *= 1.2924000024795532;
			}//end if
			if ((altitude >= 2000.0)&&(altitude<2500.0))
			{
				retVal *= 1.2577999830245972;
			}//end if
			if ((altitude >=1500.0)&&(altitude<2000.0))
			{
				retVal *= 1.1527999639511108;
			}//end if
			if ((altitude > 1000.0)&&(altitude < 1500.0))
			{
				retVal *= 1.0957000255584717;
			}//end if

			return retVal;
		} 

		protected double calc_start_power(double vto, double rt)
		{
			return this.full_load_I * this.start_ratio * vto/2.200 + this.full_load_I * this.full_load_I * this.start_ratio * this.start_ratio * rt * 91.86 / (120.0 + 12.0*(this.start_ratio - 1.0));
		}

		protected double calc_run_power(double vto, double rt)
		{
			double value;
			if (!Bypassed)
			{
				value = this.full_load_I * vto/2.200 + this.full_load_I * this.full_load_I * rt / 2.0;
			}
			else
			{
				value = 0.0;
			}
			return value;
		}

		protected double calc_start_junct_temp(double rthjc, double rthch)
		{
			return this.power_start * rthjc + this.power_start * rthch + this.hs_temp + this.amb_temp;
		}

		protected double calc_hs_temp_1(double rthha, double mass)
		{
			return this.temp_4 * Math.Exp(-this.off_time / (rthha * mass * 900.0));
		}

		protected double calc_hs_temp_2(double rthha, double mass)
		{
			return this.temp_1 + (1 - Math.Exp(-this.start_time / (rthha * mass * 900.0))) * (this.power_start * rthha - this.temp_1);
		}

		protected double calc_hs_temp_3(double rthha, double mass)
		{
			return this.temp_2 + (1 - Math.Exp(-this.run_time / (rthha * mass * 900.0))) * (this.power_run * rthha - this.temp_2);
		}

		protected double calc_hs_temp_4(double rthha, double mass)
		{
			return this.temp_3 + (1 - Math.Exp(-this.stop_time / (rthha * mass * 900.0))) * (this.power_start * rthha - this.temp_3);
		}

		protected void check_continuous_current(double vto, double rt, double tj, double rthha, double rthjc, double rthch)
		{
			double checkTj;
			do
			{
				this.power_run = this.calc_run_power(vto, rt);
				checkTj = this.power_run * (rthha + rthjc + rthch) + this.amb_temp;
				if (checkTj > tj)
				{
					this.full_load_I *= 0.99;
				}
			}
			while (!(checkTj < (tj + 0.1)));
		}

		protected void check_rms_current(double rms_current, double av_current)
		{
			if (this.full_load_I * start_ratio / 2.0 > rms_current)
			{
				this.full_load_I = rms_current * 2.0 / this.start_ratio;
			}
		}
	}
}
