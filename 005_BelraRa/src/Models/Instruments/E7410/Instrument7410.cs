/*
 * Drives a single-axis gripper robot over one MForce serial port, using either a given COM number
 * or the port found for "7410" on FTDI channel A. A 500 ms timer hands received text to XModel
 * and, when polling is allowed, sends a GB poll. Properties derive position, motion, stall and
 * gripper state from XModel and re-raise its change notifications. Motion methods block the caller
 * while they sleep and poll until the move ends, and they throw on failure. Write errors are
 * logged and swallowed, while a failed timer cycle stops the timer and raises CommunicationError.
 */
using Belrador.Common.Functions.Mathematics;
using Belrador.Ftdi;
using Belrador.IMS.Controllers;
using Belrador.IMS.Enums;
using Belrador.IMS.Models;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;
using Prism.Mvvm;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Range = Belrador.Common.Functions.Mathematics.Range;

namespace BelraRa.Models.Instruments.E7410
{
	internal sealed class Instrument7410 : BindableBase
	{
		#region Constants

		/// <summary>
		/// P1 to P10 run from 19932 to 47112, each 3020 above the last; HE, IS, A1, A2 and CA are
		/// further targets reached through MoveToPosition.
		/// </summary>
		private const Int32 P1 = 19932;
		private const Int32 P10 = 47112;
		private const Int32 P2 = 22952;
		private const Int32 P3 = 25972;
		private const Int32 P4 = 28992;
		private const Int32 P5 = 32012;
		private const Int32 P6 = 35032;
		private const Int32 P7 = 38052;
		private const Int32 P8 = 41072;
		private const Int32 P9 = 44092;
		private const Int32 HE = 1;
		private const Int32 IS = 4000;
		private const Int32 A1 = 8000;
		private const Int32 A2 = 12000;
		private const Int32 CA = 5950;

		#endregion Constants

		#region Fields

		private AutoResetEvent _AutoEvent;
		private readonly Boolean _isDisabled;
		private String _RobotErrorMessage;
		private Timer _Tmr;
		/// <summary>
		/// Set while a timer callback runs, so a tick arriving before the previous one finishes
		/// returns at once.
		/// </summary>
		private Boolean _Working;
		private MForce _XSP;

		#endregion Fields

		#region Constructors

		public Instrument7410()
		{
			_isDisabled = false;

			Initialize();
		}

		public Instrument7410(Byte imsComport)
		{
			_isDisabled = false;

			Initialize(imsComport);
		}

		/// <summary>
		/// With isDisabled true no port is opened and no timer starts; only XModel is created, so
		/// Comport reads 0 and IsCommunicating false.
		/// </summary>
		public Instrument7410(Boolean isDisabled)
		{
			_isDisabled = isDisabled;

			Initialize();
		}

		#endregion Constructors

		#region Delegates

		public delegate void CommunicationErrorHandler(Object sender, String callerMemberName, Exception ex);

		#endregion Delegates

		#region Events

		public event CommunicationErrorHandler CommunicationError;

		#endregion Events

		#region Properties

		public Byte Comport => _XSP?.Comport ?? 0;
		public Boolean IsCommunicating => _XSP?.IsCommunicating ?? false;

		public Boolean IsGripperRaised
		{
			get
			{
				// IL is parsed as a byte and bit 1 (value 2) is read, where clear means raised:
				// "5" (binary 101) gives raised, "2" gives lowered, and empty or non-numeric text
				// gives false.
				Boolean success = Byte.TryParse(XModel.IL, out Byte result);

				if (success)
				{
					BitArray bitArray = new BitArray(new Byte[] { result });

					if (bitArray.Count > 1)
					{
						Boolean isGripperRaised = !bitArray[1];

						return isGripperRaised;
					}
				}

				return false;
			}
		}

		public Boolean IsMoving => XModel.IsMoving;
		/// <summary>
		/// Each IsPn is true when XPosition is within 25 of its target, inclusive.
		/// </summary>
		public Boolean IsHome => BetweenWindow(0);
		public Boolean IsP1 => BetweenWindow(P1);
		public Boolean IsP10 => BetweenWindow(P10);
		public Boolean IsP2 => BetweenWindow(P2);
		public Boolean IsP3 => BetweenWindow(P3);
		public Boolean IsP4 => BetweenWindow(P4);
		public Boolean IsP5 => BetweenWindow(P5);
		public Boolean IsP6 => BetweenWindow(P6);
		public Boolean IsP7 => BetweenWindow(P7);
		public Boolean IsP8 => BetweenWindow(P8);
		public Boolean IsP9 => BetweenWindow(P9);
		public Boolean IsPolling { get; set; }
		public Boolean IsStalled => XModel.IsStalled;

		public Int32 Position
		{
			get
			{
				// Targets are 3020 apart and each window is 51 wide, so at most one test matches;
				// 0 means none of P1 to P10, home included.
				if (IsP1)
					return 1;
				else if (IsP2)
					return 2;
				else if (IsP3)
					return 3;
				else if (IsP4)
					return 4;
				else if (IsP5)
					return 5;
				else if (IsP6)
					return 6;
				else if (IsP7)
					return 7;
				else if (IsP8)
					return 8;
				else if (IsP9)
					return 9;
				else if (IsP10)
					return 10;
				else
					return 0;
			}
		}

		public String RobotErrorMessage
		{
			get => _RobotErrorMessage;
			set => SetProperty(ref _RobotErrorMessage, value);
		}

		public Byte RunCurrentX { get; set; }

		public IMSModel XModel { get; private set; }

		public Int32 XPosition
		{
			get
			{
				// Empty or unparsable P reads as 0, the same value as a real reading at zero.
				if (String.IsNullOrEmpty(XModel.P))
					return 0;
				else
				{
					if (Int32.TryParse(XModel.P, out Int32 xAxisPosition))
						return xAxisPosition;
					else
						return 0;
				}
			}
		}

		#endregion Properties

		#region Methods

		public void ClearStalls() => X_WriteCommand(IMSCommands.SS, "0");

		public Boolean HomeExecute()
		{
			// Clears the error message, raises the gripper and homes, calling SendHome a second
			// time if the first call returns false; throws if not communicating.
			if (IsCommunicating)
			{
				RobotErrorMessage = "";

				Boolean isGripperRaised = RaiseGripper();
				Boolean success = SendHome();

				if (success) return success;
				else
				{
					Boolean success2 = SendHome();

					if (success2) return success2;
					else throw new Exception("Homing Failed.");
				}
			}
			else
				throw new Exception("Not Communicating");
		}

		public Boolean LowerGripper()
		{
			// Returns true as soon as I2 is sent, without waiting for IsGripperRaised to change.
			X_WriteCommand(IMSCommands.I2, "1");

			return true;
		}

		public Boolean MoveAbsolute(Int32 position)
		{
			// A target within 50 counts as already reached and nothing is sent; for example, from
			// 19900 a call with 19932 returns true at once.
			Range closeToPosition = new Range(position - 50, position + 50);

			if (closeToPosition.ContainsValue(Convert.ToDouble(XPosition)))
				return true;
			else
			{
				Boolean raised = RaiseGripper();

				if (raised)
				{
					// After MA it waits 1 s, polls IsMoving every 250 ms until false, then repeats
					// once; XWrite marks IsMoving only for MR, so here the flag comes from poll
					// replies.
					Thread.Sleep(250);
					X_WriteCommand(IMSCommands.MA, position.ToString());
					Thread.Sleep(1000);

					while (IsMoving)
					{
						Debug.WriteLine($"{DateTime.Now.ToString()} waiting x");
						Thread.Sleep(250);
					}

					Thread.Sleep(1000);

					while (IsMoving)
					{
						Debug.WriteLine($"{DateTime.Now.ToString()} waiting x");
						Thread.Sleep(250);
					}

					// Arrival is judged on the narrower 25 window; outside it the method throws.
					if (BetweenWindow(position))
						return true;
					else
						throw new Exception("7410 did not reach position");
				}
				else return raised;
			}
		}

		/// <summary>
		/// Unlike the String overload, this sends MR without raising the gripper first.
		/// </summary>
		public void MoveRelative(Int32 steps) => X_WriteCommand(IMSCommands.MR, steps.ToString());

		public Boolean MoveRelative(String steps)
		{
			// RaiseGripper either returns true or throws on timeout, so a normal return here
			// follows a sent MR.
			Boolean raised = RaiseGripper();

			if (raised)
			{
				Thread.Sleep(250);
				X_WriteCommand(IMSCommands.MR, steps);

				return true;
			}
			else
				return false;
		}

		public Boolean MoveToPosition(String position)
		{
			// Keys are exact, case-sensitive strings; any other value, null included, throws
			// "Unknown Position".
			switch (position)
			{
				case "1":
					return MoveAbsolute(P1);

				case "2":
					return MoveAbsolute(P2);

				case "3":
					return MoveAbsolute(P3);

				case "4":
					return MoveAbsolute(P4);

				case "5":
					return MoveAbsolute(P5);

				case "6":
					return MoveAbsolute(P6);

				case "7":
					return MoveAbsolute(P7);

				case "8":
					return MoveAbsolute(P8);

				case "9":
					return MoveAbsolute(P9);

				case "10":
					return MoveAbsolute(P10);

				case "He":
					return MoveAbsolute(HE);

				case "IS":
					return MoveAbsolute(IS);

				case "A1":
					return MoveAbsolute(A1);

				case "A2":
					return MoveAbsolute(A2);

				case "CA":
					return MoveAbsolute(CA);

				default:
					throw new Exception("Unknown Position");
			}
		}

		public Boolean RaiseGripper()
		{
			DateTime tStart = DateTime.Now;

			// Checks IsGripperRaised every 100 ms after sending I2 0, and throws once more than 10
			// s have passed.
			X_WriteCommand(IMSCommands.I2, "0");

			while (true)
			{
				if (IsGripperRaised)
					return true;
				else if (DateTime.Now.Subtract(tStart).TotalSeconds > 10)
					throw new Exception("Raise Gripper TimeOut");
				else
				{
					Thread.Sleep(100);

					continue;
				}
			}
		}

		public void SendRunCurrents() => X_WriteCommand(IMSCommands.RC, RunCurrentX.ToString());

		private void Header() => X_WriteCommand(IMSCommands.GH, "0, 0, 0");

		public void X_WriteCommand(IMSCommands command, String value)
		{
			// A tick during the write or the 50 ms after it skips its GB poll instead of sending
			// it alongside this command. On a closed port nothing is sent, and conversion or port
			// errors are logged, not rethrown.
			IsPolling = false;

			try
			{
				if (_XSP.IsOpen)
					XWrite(XModel.ConvertToBuffer(command, value, true));
			}
			catch (Exception ex)
			{
				DebugLog.WriteToLog(Paths.Current.Logs, ex);

				Trace.WriteLine(ex.Message);
				Debug.WriteLine(ex.Message);
				Debug.WriteLine(ex.StackTrace);
			}

			Thread.Sleep(50);

			IsPolling = true;
		}

		public void X_WriteCommand(IMSCommands command, IMSCommands value)
		{
			// The value is sent as the enum member's name, so IMSCommands.HC goes out as "HC".
			IsPolling = false;

			try
			{
				if (_XSP.IsOpen)
					XWrite(XModel.ConvertToBuffer(command, Enum.GetName(typeof(IMSCommands), value), true));
			}
			catch (Exception ex)
			{
				DebugLog.WriteToLog(Paths.Current.Logs, ex);

				Trace.WriteLine(ex.Message);
				Debug.WriteLine(ex.Message);
				Debug.WriteLine(ex.StackTrace);
			}

			Thread.Sleep(50);

			IsPolling = true;
		}

		private Boolean BetweenWindow(Int32 x)
		{
			// For P1 (19932) the window is 19907 to 19957.
			Byte windowSize = 25;

			if (XPosition >= (x - windowSize) & XPosition <= (x + windowSize)) return true;

			return false;
		}

		private void Communicate()
		{
			// Reading happens before the GB write, so its reply can only be processed on a later
			// tick.
			if (_XSP.IsOpen && _XSP.BytesToRead > 0)
			{
				String output = _XSP.ReadExisting;

				XModel.Process(output, false);
			}

			if (_XSP.IsOpen)
			{
				if (IsPolling)
					X_WriteCommand(IMSCommands.GB, "M1");
				else
					Debug.WriteLine("waiting a poll cycle");
			}
		}

		private void Initialize(Byte imsComport = 0)
		{
			// XModel is created before the timer, whose first tick is due at once.
			_AutoEvent = new AutoResetEvent(false);

			if (_isDisabled)
			{
				InitializeIMSModel();
			}
			else
			{
				if (imsComport > 0)
					_XSP = new MForce(imsComport);
				else
					_XSP = new MForce(BelradorFtdi.GetPortFor("7410", FtdiChannel.A));

				InitializeIMSModel();
				InitializeTimer();

				RunCurrentX = 100;

				SendRunCurrents();
				Header();
			}
		}

		private void InitializeIMSModel()
		{
			XModel = new IMSModel();
			XModel.PropertyChanged += XModel_PropertyChanged;
		}

		private void InitializeTimer()
		{
			IsPolling = true;
			_Tmr = new Timer(new TimerCallback(MainRunTime), _AutoEvent, 0, 500);
		}

		private void MainRunTime(Object stateInfo)
		{
			AutoResetEvent autoEvent = (AutoResetEvent)stateInfo;

			if (_Working) return;

			_Working = true;

			try
			{
				Communicate();
			}
			catch (Exception ex)
			{
				DebugLog.WriteToLog(Paths.Current.Logs, ex);

				Trace.WriteLine(ex.Message);

				// Change(-1, -1) stops the timer for good; nothing here restarts it, and listeners
				// learn of the failure through CommunicationError.
				if (_Tmr != null) _Tmr.Change(-1, -1);

				RaiseCommunicationError(ex);
			}

			_Working = false;
		}

		private void RaiseCommunicationError(Exception ex, [CallerMemberName] String callerMemberName = "")
		{
			Debug.WriteLine($"{callerMemberName} Error: {ex.Message}");

			CommunicationError?.Invoke(this, callerMemberName, ex);
		}

		private Boolean SendHome()
		{
			Thread.Sleep(1000);

			Int32 xInitial = XPosition;

			X_WriteCommand(IMSCommands.SS, Convert.ToString(0));
			Thread.Sleep(50);
			// The sequence is SS 0, VL 3000 and HM 1, 50 ms apart, then the same double wait on
			// IsMoving as MoveAbsolute.
			X_WriteCommand(IMSCommands.VL, Convert.ToString(3000));
			Thread.Sleep(50);
			X_WriteCommand(IMSCommands.HM, Convert.ToString(1));
			Thread.Sleep(1000);

			while (IsMoving)
			{
				Console.WriteLine($"{DateTime.Now.ToString()} waiting x");
				Thread.Sleep(250);
			}

			Thread.Sleep(1000);

			while (IsMoving)
			{
				Console.WriteLine($"{DateTime.Now.ToString()} waiting x");
				Thread.Sleep(250);
			}

			Thread.Sleep(1000);

			// If the position did not rise, a reading of 500 or less sends OF 0 and a higher one
			// throws, so from 20000 an end at 300 passes and an end at 8000 throws. A rise only
			// logs, and the method then sends VL 10000 and returns true.
			if (XPosition <= xInitial)
			{
				if (XPosition <= 500)
					X_WriteCommand(IMSCommands.OF, Convert.ToString(0));
				else
					throw new Exception("Stall on X?");
			}
			else
			{
				Debug.WriteLine("7410 didnt move");
			}

			Thread.Sleep(50);
			X_WriteCommand(IMSCommands.VL, Convert.ToString(10000));

			return true;
		}

		private void XModel_PropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Maps XModel property names onto this class's names, so bindings on XPosition,
			// IsStalled, IsGripperRaised and IsMoving update.
			if (e.PropertyName == "P")
			{
				RaisePropertyChanged("XPosition");
			}
			else if (e.PropertyName == "IsStalled")
			{
				RaisePropertyChanged("IsStalled");
			}
			else if (e.PropertyName == "IL" || e.PropertyName == "I2")
			{
				RaisePropertyChanged("IsGripperRaised");
			}
			else if (e.PropertyName == "IsMoving" || e.PropertyName == "MV")
			{
				RaisePropertyChanged("IsMoving");
			}
		}

		private void XWrite(String command)
		{
			try
			{
				if (_XSP.IsOpen)
				{
					// A relative move is marked moving before any poll reply, so a caller checking
					// IsMoving right after sees true.
					if (command.Contains("MR"))
						XModel.IsMoving = true;

					_XSP.Write(command);
				}
			}
			catch (Exception ex)
			{
				DebugLog.WriteToLog(Paths.Current.Logs, ex);

				Trace.WriteLine(ex.Message);
				Debug.WriteLine(ex.Message);
				Debug.WriteLine(ex.StackTrace);
			}
		}

		private void XWrite(Byte[] buffer)
		{
			try
			{
				if (_XSP.IsOpen)
				{
					if (Encoding.ASCII.GetString(buffer).Contains("MR"))
						XModel.IsMoving = true;

					_XSP.Write(buffer);
				}
			}
			catch (Exception ex)
			{
				DebugLog.WriteToLog(Paths.Current.Logs, ex);

				Trace.WriteLine(ex.Message);
				Debug.WriteLine(ex.Message);
				Debug.WriteLine(ex.StackTrace);
			}
		}

		#endregion Methods
	}
}
