/*
 * Defines the shared vocabulary for exchanging data with a CFM unit: byte- and char-valued codes
 * for commands, responses, message indexes and status, numeric limits for settings, and the
 * interfaces that expose settings blocks and device responses. Every settings interface here
 * derives from ISettings, so each one carries a Modified flag, a settings type, an IResponse and
 * an XML writer. Curve data is read through ICurveResponse, which builds on IResponse. Many enum
 * members carry a Key attribute string. Several enums reuse the same numbers or the same key
 * strings for different meanings, so convert between them by member and not by number.
 */
using System;
using System.Drawing;
using System.Xml;

namespace Talrenix.Cfm.Protocol
{
	/// <summary>
	/// Values are implicit: RisingEdge 0, FallingEdge 1, SlopePeak 2. InputEdge uses the same edge
	/// key strings but numbers RisingEdge 1 and FallingEdge 2, so casting a number from one enum to
	/// the other shifts its meaning.
	/// </summary>
	public enum AlignmentSlope : byte
	{
		[Key("IO_InputEdgeRising")]
		RisingEdge,
		[Key("set_SA_SlopeFallingEdge")]
		FallingEdge,
		[Key("Hst_TitlePeak")]
		SlopePeak
	};

	/// <summary>
	/// Implicit values are Area 0, Envelope 1 and CDA 2; this Area is unrelated to the
	/// GrossAnalysis.Area flag, which is 2.
	/// </summary>
	public enum AnalysisMethod : byte { Area, Envelope, CDA };

	/// <summary>
	/// Channel1 to Channel4 are the zero-based numbers 0 to 3, while NoChannels is 0x0E and
	/// AllChannels is 0x0F. The default value of the enum is 0, so an uninitialised field reads as
	/// Channel1, not NoChannels.
	/// </summary>
	public enum AssignedChannel : byte
	{
		[Key("IO_AssignedChannelNone")]
		NoChannels = 0x0E,
		[Key("IO_AssignedChannel1")]
		Channel1 = 0x00,
		[Key("IO_AssignedChannel2")]
		Channel2 = 0x01,
		[Key("IO_AssignedChannel3")]
		Channel3 = 0x02,
		[Key("IO_AssignedChannel4")]
		Channel4 = 0x03,
		[Key("LV_AllChannels")]
		AllChannels = 0xF
	};

	/// <summary>
	/// Modes combine by bitwise OR: ACCompression | DCTension gives 0x0009, and (value &amp;
	/// DCCompression) != 0 tests for one mode.
	/// </summary>
	[Flags]
	public enum AvailableSensorModes : ushort
	{
		None = 0x0000,
		ACCompression = 0x0001,
		ACTension = 0x0002,
		DCCompression = 0x0004,
		DCTension = 0x0008
	};

	/// <summary>
	/// Current | Voltage gives 0x03, with both bits set.
	/// </summary>
	[Flags]
	public enum AvailableSensorTypes : byte
	{
		None = 0x00,
		Current = 0x01,
		Voltage = 0x02
	};

	/// <summary>
	/// Two separate bits, so MultiRef | QpmLink gives 3.
	/// </summary>
	public enum BitMask : int { MultiRef = 1, QpmLink = 2 };

	/// <summary>
	/// These are const values, which C# copies into every caller at compile time, so any assembly
	/// that reads one must be rebuilt after it changes. Most names pair a Min with a Max, but a
	/// few, such as TrigPreTrigTimeMax, have only one bound.
	/// </summary>
	public static class CFM_Limits
	{
		public const int SensorRangeMin = 1;            // (CLI_MultiRef+1)  // (Assume minimum multiRef result is 1)
		public const int SensorRangeMax = 50000;        // (CLI_MultiRef)    // (Assume maximum multiRef result is 1)

		public const int InputScalingRangeMin = 50;
		public const int OutputScalingRangeMin = 50;
		public const int InputScalingRangeMax = 50000;
		public const int OutputScalingRangeMax = 50000;
		/// <summary>
		/// Works out as 50 * 4 = 200; ScalingRangeMax on the next line evaluates to 50000.
		/// </summary>
		public const int ScalingRangeMin = InputScalingRangeMin * 4;
		public const int ScalingRangeMax = OutputScalingRangeMax; // should be biggest of the 3 - current is OutputScalingRangeMax

		/// <summary>
		/// Matches by name IOutputSettings.LearnTimeout, a ushort, so the whole range of 30 to 300
		/// fits in it.
		/// </summary>
		public const int LearnTimeoutMin = 30;    		//  CLI_LearnTimeoutMin
		public const int LearnTimeoutMax = 300;     	//  CLI_LearnTimeoutMax

		/// <summary>
		/// The region bounds step by one from VR1 to VR3: the minimums are 1, 2, 3 and the maximums
		/// 96, 97, 98. A strictly rising triple is therefore possible at either end, for example
		/// 96, 97, 98.
		/// </summary>
		public const int VR1_Min = 1;                   //  CLI_VR1_Min
		public const int VR1_Max = 96;                  //  CLI_VR1_Max
		public const int VR2_Min = 2;                   //  CLI_VR2_Min
		public const int VR2_Max = 97;                  //  CLI_VR2_Max
		public const int VR3_Min = 3;                   //  CLI_VR3_Min
		public const int VR3_Max = 98;                  //  CLI_VR3_Max
		/// <summary>
		/// Two separate lower bounds, 0 and 100, share the single upper bound TolGcdaLMax of 6000.
		/// </summary>
		public const int TolGcdaLMin0 = 0;               //  CLI_TolGcdaLMin[0]
		public const int TolGcdaLMin10 = 100;            //  CLI_TolGcdaLMin[10]
		public const int TolGcdaLMax = 6000;			//	CLI_TolGcdaLMax;
		public const int cdaER_Min = 5;                 //  CLI_cdaER_Min
		public const int cdaER_Max = 90;                //  CLI_cdaER_Max
		public const int cdaComp_Min = 1;               //  CLI_cdaComp_Min
		public const int cdaComp_Max = 5;               //  CLI_cdaComp_Max
		public const int errPriLim_Min = 100;           //  CLI_errPriLim_Min
		public const int errPriLim_Max = 200;           //  CLI_errPriLim_Max
		public const int errPriVal_Min = 0;             //  CLI_errPriVal_Min
		public const int errPriVal_Max = 200;           //  CLI_errPriVal_Max
		/// <summary>
		/// VR4 has its own range of 10 to 98, which does not follow the one-step pattern of VR1 to
		/// VR3.
		/// </summary>
		public const int VR4_Min = 10;                  //  CLI_VR4_Min
		public const int VR4_Max = 98;                  //  CLI_VR4_Max
		public const int ATR_Min = 0;                   //  CLI_ATR_Min
		public const int ATR_Max = 64;                  //  CLI_ATR_Max
		public const int RecalcLimitMin = 200;          //  CLI_RecalcLimitMin
		public const int RecalcLimitMax = 1000;          //  CLI_RecalcLimitMax
		/// <summary>
		/// TrigDurationTime runs from 1 to 20000, while TrigPreTrigTime has only a maximum of 5000.
		/// IChannelSettings stores both as uint.
		/// </summary>
		public const int TrigDurationTimeMin = 1;      //  CLI_TrigDurationTimeMin
		public const int TrigDurationTimeMax = 20000;   //  CLI_TrigDurationTimeMax
		public const int TrigPreTrigTimeMax = 5000;     //  CLI_TrigPreTrigTimeMax
		public const int TrigIntStartLevelMin = 1;     //  CLI_TrigIntStartLevelMin
		public const int TrigIntStartLevelMax = 80;    //  CLI_TrigIntStartLevelMax
		public const int TrigIntFilterMin = 1;         //  CLI_TrigIntFilterMin
		public const int TrigIntFilterMax = 10;         //  CLI_TrigIntFilterMax
		/// <summary>
		/// Max is declared before Min here; the range is 50 to 5000 and matches
		/// IInterfaceSettings.TrigExtTimeout by name.
		/// </summary>
		public const int TrigExtTimeoutMax = 5000;      //  CLI_TrigExtTimeoutMax
		public const int TrigExtTimeoutMin = 50;       //  CLI_TrigExtTimeoutMin
		public const int MaxProcDevMin = 5;			//  CLI_MaxProcDevMin;
		public const int MaxProcDevMax = 100;			//  CLI_MaxProcDevMax;
		/// <summary>
		/// AlignmentHeight (1 to 95) and TolSSigmaLimit (20 to 99) share their names with ushort
		/// members of IChannelSettings.
		/// </summary>
		public const int AlignmentHeightMin = 1;       //  CLI_alignHeightMin
		public const int AlignmentHeightMax = 95;       //  CLI_alignHeightMax
		public const int TolSSigmaLimitMin = 20;       //  CLI_TolSSigmaLimitMin
		public const int TolSSigmaLimitMax = 99;       //  CLI_TolSSigmaLimitMax
		public const int OKDelayMin = 0;               //  CLI_OKDelayMin
		public const int OKDelayMax = 1500;             //  CLI_OKDelayMax
		public const int OKDurationMin = 0;            //  CLI_OKDurationMin
		public const int OKDurationMax = 1500;          //  CLI_OKDurationMax
		/// <summary>
		/// The range of 0 to 9 fits in the byte OutputN_ChopperStation members of IOutputSettings.
		/// </summary>
		public const int ChopperStationsMin = 0;       //  CLI_ChopperStationsMin
		public const int ChopperStationsMax = 9;       //  CLI_ChopperStationsMax
		/// <summary>
		/// The range for LearnCyclesMin (2 to 10) and the range for LearnCyclesMax (2 to 16)
		/// overlap, so a maximum as low as 2 is still inside its limits.
		/// </summary>
		public const int LearnCyclesMinMin = 2;        //  CLI_LearnCyclesMinMin
		public const int LearnCyclesMinMax = 10;        //  CLI_LearnCyclesMinMax
		public const int LearnCyclesMaxMin = 2;        //  CLI_LearnCyclesMaxMin
		public const int LearnCyclesMaxMax = 16;       //  CLI_LearnCyclesMaxMax
		public const int LearnToleranceMin = 5;        //  CLI_LearnToleranceMin
		public const int LearnToleranceMax = 200;       //  CLI_LearnToleranceMax
		public const int ConsFailGrossMin = 1;         //  CLI_ConsFailGrossMin
		public const int ConsFailGrossMax = 5;         //  CLI_ConsFailGrossMax
		public const int ConsFailSigmaMin = 1;         //  CLI_ConsFailSigmaMin
		public const int ConsFailSigmaMax = 10;         //  CLI_ConsFailSigmaMax
		/// <summary>
		/// Eight outputs and eight inputs match the Output1–Output8 and Input1–Input8 property
		/// groups, and four channels match Channel1–Channel4 in AssignedChannel.
		/// </summary>
		public const int MaximumOutputs = 8;            // CLI_MaximumOutputs
		public const int MaximumInputs = 8;             // CLI_MaximumInputs
		public const int MinimumChannels = 1;           // CLI_MinimumChannels
		public const int MaximumChannels = 4;			// CLI_MaximumChannels

	};


	/// <summary>
	/// This static class contains the response commands for the CFMs
	/// </summary>
	public static class CfmResponses
	{
		/// <summary>
		/// Each constant's value is the same as its name. CR also appears in CommandID with the
		/// same string, so a "CR" text matches both.
		/// </summary>
		public const string EC = "EC";
		public const string SH = "SH";
		public const string SC = "SC";
		public const string SD = "SD";
		public const string ID = "ID";
		public const string SM = "SM";
		public const string PN = "PN";
		public const string SI = "SI";
		public const string RD = "RD";
		public const string RP = "RP";
		public const string RS = "RS";
		public const string RA = "RA";
		public const string PI = "PI";
		public const string PC = "PC";
		public const string PR = "PR";
		public const string PD = "PD";
		public const string ST = "ST";
		public const string VM = "VM";
		public const string VW = "VW";
		public const string CR = "CR";
		public const string VR = "VR";
		public const string CL = "CL";
		public const string VL = "VL";
		public const string SN = "SN";
		public const string WS = "WS";
		public const string P5 = "P5";
	};

	/// <summary>
	/// There is no Flags attribute, yet ChopInBoth (3) equals ChopInRun (1) | ChopInLearn (2). A
	/// bitwise test for either bit therefore also succeeds on ChopInBoth.
	/// </summary>
	public enum ChopOption : byte
	{
		[Key("IO_OPChopNone")]
		None = 0,
		[Key("IO_OPChopRun")]
		ChopInRun = 1,	//L
		[Key("IO_OPChopLearn")]
		ChopInLearn = 2,	//H
		[Key("IO_OPChopBoth")]
		ChopInBoth = 3		//B
	};

	public enum CommDevice : byte { None, RS232 };

	/// <summary>
	/// Each constant's value is the same as its name.
	/// </summary>
	public static class CommandID
	{
		public const string PM = "PM";
		public const string PF = "PF";
		public const string CF = "CF";
		public const string CR = "CR";
		public const string DB = "DB";
		public const string KC = "KC";
		public const string QL = "QL";
	};
	/// <summary>
	/// These are characters, not numbers: ReadData is '0', code 0x30, so comparing it against the
	/// integer 0 never matches.
	/// </summary>
	public static class CommandStatus
	{
		public const char ReadData = '0';
		public const char WriteData = '1';
		public const char WriteSucc = '2';
		public const char WriteError = '3';
	};

	public enum CurveSendMax : uint
	{
		EndOfCurve = 0,     // There will be no further "CD" commands (command is REQUIRED)
		EndOfBuffer = 1,    // There WILL be additional "CD" commands (command is REQUIRED)
		SetSamples = 2      // Tell the CFM how many samples the BADCAL will PROCESS
	};

	/// <summary>
	/// Implicit values: ProcessDefaults 0, GlobalDefaults 1.
	/// </summary>
	public enum DefaultScope : byte { ProcessDefaults, GlobalDefaults };

	/// <summary>
	/// The only bit is 0x01. This type also backs IOutputSettings.LearnTimeoutEnable, so read that
	/// member with (value &amp; LearnTimeoutEnable) != 0 rather than as a bool.
	/// </summary>
	[Flags]
	public enum DeviceFlags : byte
	{
		None = 0x00,
		LearnTimeoutEnable = 0x01
	};


	public enum EncodingType : byte { Uncompressed, RLEcompression };
	
	/// <summary>
	/// None is 0, so a default-initialised ErrorCode reads as no error; the other codes run from 1
	/// to 6.
	/// </summary>
	public enum ErrorCode : byte {
			None = 0,
			BadChecksum = 1,
			BadChannel = 2,
			UnknownCommand = 3,
			BadParameter = 4,
			BadLength = 5,
			WriteError = 6
	};

	/// <summary>
	/// All three flags together give Peak | Area | AreaFactor = 7.
	/// </summary>
	[Flags]
    public enum GrossAnalysis: byte
	{
		None = 0,
		Peak = 1,
		Area = 2,
		AreaFactor = 4
	};

	/// <summary>
	/// Without the Flags attribute, ToString on a combined value such as 3 prints the number
	/// instead of member names.
	/// </summary>
	public enum GrossOutputExtFunc : ushort
	{
		[Key("IO_ExtraFunctionDisable")]
		Disable = 0x0000,
		[Key("IO_ExtraFunctionOverUnder")]
		OverUnder = 0x0001,
		[Key("IO_ExtraFunctionSLE")]
		SLE = 0x0002
	};

	/// <summary>
	/// Channel is read-only here while the other members can be set. The Modified and ResetModified
	/// members come from ISettings.
	/// </summary>
	public interface ICalibrationSettings : ISettings
	{
		ICalibrationSettings Clone();

		void SetDefault();
		ushort Channel { get; }
		byte StatusRW { get; set; }
		int Slope { get; set; }
		int Intercept { get; set; }
		string DateStamp { get; set; }
		int DaysToExpire { get; set; }
	};

	/// <summary>
	/// Command and Payload are plain strings, and unlike most settings interfaces here this one has
	/// no Clone.
	/// </summary>
	public interface ICfmCommand : ISettings
	{
		string Command { get; set; }
		string Payload { get; set; }

		void SetDefault();
	};

	/// <summary>
	/// Address, subnet mask and gateway are each four separately settable bytes, while the six MAC
	/// parts are read-only strings. IpState uses the IpSate enum.
	/// </summary>
	public interface ICfmIPSettings : ISettings
	{
		ICfmIPSettings Clone();

		void SetDefault();
		IpSate IpState { get; set; }
		byte IpOctet1 { get; set; }
		byte IpOctet2 { get; set; }
		byte IpOctet3 { get; set; }
		byte IpOctet4 { get; set; }
		byte SubMaskOctet1 { get; set; }
		byte SubMaskOctet2 { get; set; }
		byte SubMaskOctet3 { get; set; }
		byte SubMaskOctet4 { get; set; }
		byte GatewayOctet1 { get; set; }
		byte GatewayOctet2 { get; set; }
		byte GatewayOctet3 { get; set; }
		byte GatewayOctet4 { get; set; }
		string MacOctet1 { get; }
		string MacOctet2 { get; }
		string MacOctet3 { get; }
		string MacOctet4 { get; }
		string MacOctet5 { get; }
		string MacOctet6 { get; }
	};

	/// <summary>
	/// Command takes a PMCommand value, alongside ProfileIndex and ProfileName.
	/// </summary>
	public interface ICfmPartManager : ISettings
	{
		ICfmPartManager Clone();
		void SetDefault();

		PMCommand Command { get; set; }
		int ProfileIndex { get; set; }
		string ProfileName { get; set; }
	};


	/// <summary>
	/// Many members share names with CFM_Limits constants, for example TrigDurationTime with
	/// TrigDurationTimeMin/Max (1 to 20000) and VRegion1 with VR1_Min/Max (1 to 96). Channel can be
	/// set here but is read-only in ICalibrationSettings and IInterfaceSettings.
	/// </summary>
	public interface IChannelSettings : ISettings
	{
		IChannelSettings Clone();

		void SetDefault();
		ushort Channel { get; set; }
		Mode Mode { get; set; }
		bool Enabled { get; set; }
		SensorUnits SensorUnits { get; set; }
		uint SensorRange { get; set; }
		SensorMode SensorMode { get; set; }
		uint TrigPreTrigTime { get; set; }
		uint TrigDurationTime { get; set; }
		ushort TrigIntStartLevel { get; set; }
		ushort TrigIntFilter { get; set; }
		ushort AlignmentHeight { get; set; }
		AlignmentSlope AlignmentSlope { get; set; }
		ushort VRegion1 { get; set; }
		ushort VRegion2 { get; set; }
		ushort VRegion3 { get; set; }
		bool SigmaAnaEnabled { get; set; }
		ushort TolSSigmaLimit { get; set; }
		uint TolSigMinTol { get; set; }
		uint TolGcdaLimit { get; set; }
		bool CMM_Enabled { get; set; }
		ushort Cda_L_Weight_R1 { get; set; }
		ushort Cda_L_Weight_R2 { get; set; }
		ushort Cda_L_Weight_R3 { get; set; }
		ushort Cda_L_CompFact_R1 { get; set;  }
		ushort Cda_L_CompFact_R2 { get; set;  }
		ushort Cda_L_CompFact_R3 { get; set; }
		ushort CMM_Weight_R1 { get; set; }
		ushort CMM_Weight_R2 { get; set; }
		ushort CMM_Weight_R3 { get; set; }
		uint Err_Priority_Lim { get; set; }
		uint Err_Priority_Val { get; set; }
		ushort ATR_Rate { get; set; }
		uint ART_Recalc_Limit { get; set; }
		uint LearnTolerance { get; set; }
		ushort LearnCyclesMin { get; set; }
		ushort LearnCyclesMax { get; set; }
		ushort LearnGain { get; set; }
		uint MaxProcDev { get; set; }
		ushort VRegion4 { get; set; }
		MultiReferenceMode MultiRefMode { get; set; }
		ushort MultiRefChannels { get; set; }
		ushort ScalingMode { get; set; }
		uint ScaleRange { get; set; }
		SensorUnits ScaleRangeUnits { get; set; }
		uint InputScaleRange { get; set; }
		InputScaledUnits InputScaleUnits { get; set; }
		uint OutputScaleRange { get; set; }
		SensorUnits OutputScaleUnits { get; set; }
	};

	/// <summary>
	/// Exposes only getters apart from WriteXmlElements. Header, command, channel and checksum come
	/// from IResponse. Data is a ushort array, the same width as the masks in RealtimeConstants.
	/// </summary>
	public interface ICurveResponse : IResponse
	{
		ushort MsgLen { get; }
		Mode Mode { get; }
		ushort ActPeak { get; }
		ushort TargPeakRaw { get; }
		ushort TargPeakScaled { get; }
		ushort ActCda { get; }
		TestResult TestResult { get; }
		ushort CPK { get; }
		uint CtrPass { get; }
		uint CtrFailSigma { get; }
		uint CtrFailGross { get; }
		byte ChannelGain { get; }
		ushort VrLoc1 { get; }
		ushort VrLoc2 { get; }
		ushort VrLoc3 { get; }
		ushort VrLoc4 { get; }
		ushort VR_0 { get; }
		ushort VR_100 { get; }
		short AlignOffset { get; }
		ushort AlignHeight { get; }
		ushort RawErrorR1U { get; }
		/// <summary>
		/// Has the same signature as ISettings.WriteXmlElements, but ICurveResponse does not derive
		/// from ISettings, so code that takes ISettings cannot receive it.
		/// </summary>
		void WriteXmlElements(XmlWriter w);
		ushort RawErrorR1L { get; }
		ushort RawErrorR2U { get; }
		ushort RawErrorR2L { get; }
		ushort RawErrorR3U { get; }
		ushort RawErrorR3L { get; }
		ushort CurveSamplesMax { get; }
		byte CurveSendRes { get; }
		ushort AdcFullScaleVal { get; }
		ushort TimePerSample { get; }
		ushort[] Data { get; }
	};

	/// <summary>
	/// Only Firmware, ProtocolVersion and ProductID can be set; every later member is read-only.
	/// ProtocolVersion is a ushort, the same underlying type as ProtocolVer, so a cast between them
	/// keeps the value, for example 0x2F.
	/// </summary>
	public interface IDeviceSettings : ISettings
	{
		IDeviceSettings Clone();

		void SetDefault();
		string Firmware { get; set; }	//	char[ 15 ];
		ushort ProtocolVersion { get; set; }
		ProductId ProductID { get; set; }
		int NumInputs { get; }
		int NumOutputs { get; }
		int StatusInputs { get; }
		int StatusOutputs { get; }
		int StatusSensors { get; }
		int HardwareChannels { get; }
		int MultiRefSupport { get; }
		NetworkState NetworkStatus { get; }
		int QPMLinkSupport { get; } // 0 or 1
	};

	/// <summary>
	/// This interface defines the I/O of a CFM
	/// </summary>
	public interface IInputSettings : ISettings
	{
		IInputSettings Clone();

		void SetDefault();

		/// <summary>
		/// InputCount is read-only. The eight inputs are reachable both through the named InputN
		/// properties and through the index-taking methods below.
		/// </summary>
		ushort InputCount { get; }

		InputType Input1_Type { get; set; }
		AssignedChannel Input1_AssignedChannel { get; set; }
		InputEdge Input1_Edge { get; set; }

		InputType Input2_Type { get; set; }
		AssignedChannel Input2_AssignedChannel { get; set; }
		InputEdge Input2_Edge { get; set; }

		InputType Input3_Type { get; set; }
		AssignedChannel Input3_AssignedChannel { get; set; }
		InputEdge Input3_Edge { get; set; }

		InputType Input4_Type { get; set; }
		AssignedChannel Input4_AssignedChannel { get; set; }
		InputEdge Input4_Edge { get; set; }

		InputType Input5_Type { get; set; }
		AssignedChannel Input5_AssignedChannel { get; set; }
		InputEdge Input5_Edge { get; set; }

		InputType Input6_Type { get; set; }
		AssignedChannel Input6_AssignedChannel { get; set; }
		InputEdge Input6_Edge { get; set; }

		InputType Input7_Type { get; set; }
		AssignedChannel Input7_AssignedChannel { get; set; }
		InputEdge Input7_Edge { get; set; }


		InputType Input8_Type { get; set; }
		AssignedChannel Input8_AssignedChannel { get; set; }
		InputEdge Input8_Edge { get; set; }

		/// <summary>
		/// These reach the same three values per input (type, channel, edge) as the named
		/// properties, chosen by an int index.
		/// </summary>
		InputType GetInputType(int index);
		AssignedChannel GetInputChanAssign(int index);
		InputEdge GetInputEdge(int index);

		void SetInputType(int index, InputType type);
		void SetInputChanAssign(int index, AssignedChannel channel);
		void SetInputEdge(int index, InputEdge edge);
    }
	
	/// <summary>
	/// Channel is read-only. ConsFailGross (1 to 5), ConsFailSigma (1 to 10) and TrigExtTimeout (50
	/// to 5000) have matching CFM_Limits constants.
	/// </summary>
	public interface IInterfaceSettings : ISettings
	{
		IInterfaceSettings Clone();

		void SetDefault();

		ushort Channel { get; }
		ushort ConsFailGross { get; set; }
		ushort ConsFailSigma { get; set; }
		uint TrigExtTimeout { get; set; }
		ResetMethods SDResetMethodGross { get; set; }
	};

	/// <summary>
	/// Unlike most settings interfaces here, this one has no Clone.
	/// </summary>
	public interface IKeyControlData : ISettings
	{
		KeyControl KeyCommand { get; set; }
		KeyFeature KeyFeatures { get; set; }
		string Payload { get; set; }
		void SetDefault();
	};

	public interface IOutputSettings : ISettings
	{
		IOutputSettings Clone();

		void SetDefault();

		/// <summary>
		/// Each of the eight outputs has seven properties: mode, assigned channel, pulse delay,
		/// pulse duration, relay state, chopper station and chop option.
		/// </summary>
		ushort OutputCount { get; }

		LearnAuth LearnAuthorization { get; set; }
		bool StopAfterLearn { get; set; }
		LearnFailResetMethods LearnFailResetMethod { get; set; }

		OutputMode Output1_Mode { get; set; }
		AssignedChannel Output1_AssignedChannel { get; set; }
		uint Output1_PulseDelay { get; set; }
		uint Output1_PulseDuration { get; set; }
		RelayState Output1_RelayState { get; set; }
		byte Output1_ChopperStation { get; set; }
		ChopOption Output1_ChopOption { get; set; }

		OutputMode Output2_Mode { get; set; }
		AssignedChannel Output2_AssignedChannel { get; set; }
		uint Output2_PulseDelay { get; set; }
		uint Output2_PulseDuration { get; set; }
		RelayState Output2_RelayState { get; set; }
		byte Output2_ChopperStation { get; set; }
		ChopOption Output2_ChopOption { get; set; }

		OutputMode Output3_Mode { get; set; }
		AssignedChannel Output3_AssignedChannel { get; set; }
		uint Output3_PulseDelay { get; set; }
		uint Output3_PulseDuration { get; set; }
		RelayState Output3_RelayState { get; set; }
		byte Output3_ChopperStation { get; set; }
		ChopOption Output3_ChopOption { get; set; }

		OutputMode Output4_Mode { get; set; }
		AssignedChannel Output4_AssignedChannel { get; set; }
		uint Output4_PulseDelay { get; set; }
		uint Output4_PulseDuration { get; set; }
		RelayState Output4_RelayState { get; set; }
		byte Output4_ChopperStation { get; set; }
		ChopOption Output4_ChopOption { get; set; }

		OutputMode Output5_Mode { get; set; }
		AssignedChannel Output5_AssignedChannel { get; set; }
		uint Output5_PulseDelay { get; set; }
		uint Output5_PulseDuration { get; set; }
		RelayState Output5_RelayState { get; set; }
		byte Output5_ChopperStation { get; set; }
		ChopOption Output5_ChopOption { get; set; }

		OutputMode Output6_Mode { get; set; }
		AssignedChannel Output6_AssignedChannel { get; set; }
		uint Output6_PulseDelay { get; set; }
		uint Output6_PulseDuration { get; set; }
		RelayState Output6_RelayState { get; set; }
		byte Output6_ChopperStation { get; set; }
		ChopOption Output6_ChopOption { get; set; }

		OutputMode Output7_Mode { get; set; }
		AssignedChannel Output7_AssignedChannel { get; set; }
		uint Output7_PulseDelay { get; set; }
		uint Output7_PulseDuration { get; set; }
		RelayState Output7_RelayState { get; set; }
		byte Output7_ChopperStation { get; set; }
		ChopOption Output7_ChopOption { get; set; }

		OutputMode Output8_Mode { get; set; }
		AssignedChannel Output8_AssignedChannel { get; set; }
		uint Output8_PulseDelay { get; set; }
		uint Output8_PulseDuration { get; set; }
		RelayState Output8_RelayState { get; set; }
		byte Output8_ChopperStation { get; set; }
		ChopOption Output8_ChopOption { get; set; }

		/// <summary>
		/// Typed as DeviceFlags rather than bool, so it is a bit field. LearnTimeout has the
		/// CFM_Limits range of 30 to 300.
		/// </summary>
		DeviceFlags LearnTimeoutEnable { get; set; }
		ushort LearnTimeout { get; set; }

		/// <summary>
		/// An int index selects the output, giving access to the same seven values as the named
		/// OutputN properties.
		/// </summary>
		OutputMode GetOutputMode(int index);
		AssignedChannel GetAssignedChannel(int index);
		uint GetPulseDelay(int index);
		uint GetPulseDuration(int index);
		RelayState GetRelayState(int index);
		byte GetChopStation(int index);
		ChopOption GetChopOption(int index);

		void SetOutputMode(int index, OutputMode mode);
		void SetAssignedChannel(int index, AssignedChannel channel);
		void SetPulseDelay(int index, uint pulseDelay);
		void SetPulseDuration(int index, uint pulseDuration);
		void SetRelayState(int index, RelayState relayState);
		void SetChopStation(int index, byte chopStation);
		void SetChopOption(int index, ChopOption chopOption);
	};

	/// <summary>
	/// Offers defaults in two ways: the Default property returns an IQpmLinkControl, and SetDefault
	/// is a method.
	/// </summary>
	public interface IQpmLinkControl : ISettings
	{
		IQpmLinkControl Clone();

		IQpmLinkControl Default { get;  }

		QPMMode Mode { get; set; }
		QPMState State { get; set; }
		QPMFailReset FailReset { get; set; }
		QPMResetMethod ResetMethod { get; set; }
		uint ProdCountTarget { get; set; }
		bool IncludeLearnCycles { get; set; }

		void SetDefault();
	};

	/// <summary>
	/// STX, Checksum and MsgIndex are chars, the same type as the MessageIndex constants; Channel
	/// is a byte.
	/// </summary>
	public interface IResponse
	{
		char STX { get; }
		char Checksum { get; }
		MessageHeader Header { get; }
		string Command { get; }
		char MsgIndex { get; }
		byte Channel { get; }

		string ToString();
		byte[] ToBytes();
		string MessageData { get; }
	};

	/// <summary>
	/// The base of every settings interface in this file, giving each one a Modified flag, a
	/// SettingsType, an IResponse and an XML writer.
	/// </summary>
	public interface ISettings
	{
		bool Modified { get; }
		void ResetModified();
		SettingsType GetSettingsType();
		IResponse Response { get; }
		void WriteXmlElements(System.Xml.XmlWriter w);
	};

	/// <summary>
	/// Declared without an access modifier, so this interface is internal to its assembly, unlike
	/// the public interfaces around it.
	/// </summary>
	interface ISpecialFuncData : ISettings
	{
		void SetDefault();
	};


	/// <summary>
	/// Disabled is 0 and therefore the default value; its key string is shared with
	/// InputType.Disabled and OutputMode.Disabled.
	/// </summary>
	public enum InputEdge : byte {
		[Key("set_SC_EdgeDisabled")]
		Disabled = 0,
		[Key("IO_InputEdgeRising")]
		RisingEdge = 1,
		[Key("set_SA_SlopeFallingEdge")]
		FallingEdge = 2
	};

	/// <summary>
	/// Backed by a byte, with mV 0 as the default.
	/// </summary>
	public enum InputScaledUnits : byte
	{
		[Key("set_CS_SensorUnitsmV")]
		mV = 0,
		[Key("set_CS_SensorUnitsEU")]
		eu = 1
	};

	/// <summary>
	/// Disabled is 0 and therefore the default; the values run from 0 to 9 with no gaps.
	/// </summary>
	public enum InputType : byte {
		[Key("set_SC_EdgeDisabled")]
		Disabled = 0,
		[Key("IO_InputTypeFiringPulse")]
		FiringPulse = 1,
		[Key("IO_InputTypeLearn")]
		Learn = 2,
		[Key("IO_InputTypeFailReset")]
		FailReset = 3,
		[Key("IO_InputTypeChannelDisable")]
		ChannelDisable = 4,
		[Key("IO_InputTypeDataCapture")]
		DataCapture = 5,
		[Key("IO_InputTypeSchaeferHS")]
		SchaeferHS = 6,
		[Key("IO_InputTypeHome")]
		Home = 7,
		[Key("IO_InputTypeSeq1")]
		Sequence1 = 8,
		[Key("IO_InputTypeSeq2")]
		Sequence2 = 9,
		// Add more inputs at the end: 0xa and beyond
	};

	/// <summary>
	/// Static and Ok both equal 0x01, so once stored they cannot be told apart, and ToString may
	/// print either name. PendingIP (0x03) equals Ok | IpValid numerically, and 0x01 | 0x02 | 0x04
	/// | 0x08 gives ReqRefresh, 0x0F.
	/// </summary>
	public enum IpSate : byte
	{	
		DHCP = 0x00,
		Static = 0x01,
		PendingIP = 0x03,
		ReqRefresh = 0x0F,
		// validity bits (002_ForceView/src/MachConfigForm.cs); all four together ask for a refresh
		Ok = 0x01,
		IpValid = 0x02,
		GatewayValid = 0x04,
		DnsValid = 0x08
	};

	/// <summary>
	/// Implicit values: KeyCode 0, GetKeyState 1, CFMID 2, ClearKeyCode 3.
	/// </summary>
	public enum KeyControl : byte
	{
		KeyCode = 0,
		GetKeyState,
		CFMID,
		ClearKeyCode
	};

	/// <summary>
	/// KeyFeatureBitMask.OPC (1) equals 1 shifted left by KeyFeature.OPC (0).
	/// </summary>
	public enum KeyFeature : byte 
	{ 
		[Key("key_FeatureOPC")]
		OPC=0
	};

	public enum KeyFeatureBitMask : int
	{
		OPC = 1
	};

	/// <summary>
	/// The members use bits 1 to 5, and bit 0 has no member. Up | Enter gives 0x06. None is
	/// declared last but is 0.
	/// </summary>
	[Flags]
	public enum KeypadStatus : byte {
		Escape = (1 << 5),
		Channel = (1 << 4),
		Down = (1 << 3),
		Up = (1 << 2),
		Enter = (1 << 1),
		None = 0
	};

	/// <summary>
	/// Input1 to Input6 are 3 to 8 here, just as in LearnFailResetMethods and ResetMethods. Values
	/// 1 and 2 differ, though: here they mean Password and PC, while there they mean Keypad and
	/// Password.
	/// </summary>
	public enum LearnAuth : byte {
		[Key("set_MI_None")]
		None=0,
		[Key("login_Password")]
		Password=1,
		[Key("IO_LearnAuthPC")]
		PC=2,
		[Key("IO_SDMethodInput1")]
		Input1=3,
		[Key("IO_SDMethodInput2")]
		Input2=4,
		[Key("IO_SDMethodInput3")]
		Input3=5,
		[Key("IO_SDMethodInput4")]
		Input4=6,
		[Key("IO_SDMethodInput5")]
		Input5=7,
		[Key("IO_SDMethodInput6")]
		Input6=8
	};

	/// <summary>
	/// Uses the same numbers as ResetMethods from 0 to 8 but has no QPMLink member at 9.
	/// </summary>
	public enum LearnFailResetMethods : byte
	{
		[Key("set_MI_None")]
		None=0,
		[Key("IO_SDMethodKeypad")]
		Keypad=1,
		[Key("login_Password")]
		Password=2,
		[Key("IO_SDMethodInput1")]
		Input1=3,
		[Key("IO_SDMethodInput2")]
		Input2=4,
		[Key("IO_SDMethodInput3")]
		Input3=5,
		[Key("IO_SDMethodInput4")]
		Input4=6,
		[Key("IO_SDMethodInput5")]
		Input5=7,
		[Key("IO_SDMethodInput6")]
		Input6=8
	};

	#region "enums for Output and Input information"


	/// <summary>
	/// These are characters '0' to '9', not integers, so '0' is code 0x30.
	/// </summary>
	public static class MessageIndex
	{
		public const char Device = '0';
		public const char Settings = '1';
		public const char Outputs = '2';
		public const char Inputs = '3';
		public const char CurveRun = '4';
		public const char CurveLrn = '5';
		public const char SpecialFunc = '6';
		public const char Interface = '7';
		public const char CfmIP = '8';
		public const char CfmPM = '9';
	};

	public enum MessageType : byte
	{
		Information = 0,
		Warning = 1,
		Error = 2
	};

	/// <summary>
	/// Setup and Use equal Run (0), ModeSB and NonLearn equal NoLearn (2), and ProcessDeviation
	/// equals ProcessDev (5). A stored 0 compares equal to all three of its names, and
	/// Enum.ToString may return any one of them.
	/// </summary>
	public enum Mode : byte
	{
		Run = 0,
		Learn = 1,
		NoLearn = 2,
		ShutDown = 3,
		LearnFail = 4,
		ProcessDev = 5,
		CriticalFail = 6,
		QPMFail = 7,
		ModeLB = 8,
		Learn2 = 9,
		Calibrate = 10,
		OutOfTol = 11,
		TimedOut = 12,
		TooWeak = 13,
		AnalysisAirRun = 14,
		AnalysisHighInsulRun = 15,
		Waiting = 16,
		Left = 17,
		Auto = 18,
		Setup = Run,
		Use = Run,
		ModeSB = NoLearn,
		NonLearn = NoLearn,
		ProcessDeviation = ProcessDev
	};

	public enum MultiReferenceMode : byte
	{
		[Key("set_Disabled")]
		MultiRefDisabled = 0,
		[Key("set_Auto")]
		MultiRefAuto = 1,
		[Key("set_Random")]
		MultiRefRandom = 2
	};

	/// <summary>
	/// The type of IDeviceSettings.NetworkStatus; NotReady, 0, is the default.
	/// </summary>
	public enum NetworkState : byte
	{
		NotReady = 0,
		Ready = 1,
		Close = 2,
		Refresh = 3,
		Invalid = 4,
		Disabled = 5,
		NoIp = 6
	};

	/// <summary>
	/// Disabled is 0 and therefore the default value.
	/// </summary>
	public enum OutputMode : byte {
		[Key("set_SC_EdgeDisabled")]
		Disabled=0,
		[Key("IO_OutputModePassOutput")]
		PassOutput=1,
		[Key("CC_SigmaFail")]
		SigmaFailOutput=2,
		[Key("IO_OutputModeGrossFailOutput")]
		GrossFailOutput=3,
		[Key("IO_OutputModeChopper")]
		Chopper=4,
		[Key("IO_OutputModeLearnOutput")]
		LearnOutput=5,
		[Key("IO_OutputModeDataValidOutput")]
		DataValidOutput=6,
		[Key("IO_OutputModeReady")]
		Ready=7,
		[Key("IO_OutputCriticalFail")]
		CriticalFail=8
		// Add more outputs at the end: 0x9 and beyond
	};

	/// <summary>
	/// Read is an alias of ReadAll, so both are 2.
	/// </summary>
	public enum PMCommand : byte {
		ReadCurrent = 0,
		ReadSpecific = 1,
		ReadAll = 2,
		Load = 3,
		Create = 4,
		Delete = 5,
		Rename = 6,
		Part_Exists_All = 7,
		Read = ReadAll
	};

	/// <summary>
	/// The aliases share numbers, so Enum.Parse accepts either spelling (for example "CFM_4103" and
	/// "CFM4103" both give 1); CFM2103v1 (3) has no alias.
	/// </summary>
	public enum ProductId : byte {
		Unknown = 0,
		CFM4103 = 1,
		CFM4203 = 2,
		CFM2103v1 = 3,
		CFM2103 = 4,
		CFM2203 = 5,
		CFM21S3 = 6,
		CFM22S3 = 7,
		CFM_2103_WiFi = 8,
		MPS_2103 = 9,
		MPS_2203 = 10,
		CFMHydraulic = 11,
		CFMPneumatic = 12,
		ColorPro = 13,
		PCM2020 = 14,
		PCMxp = 15,
		Undefined = Unknown,
		CFM_4103 = CFM4103,
		CFM_4203 = CFM4203,
		CFM_2103 = CFM2103,
		CFM_2203 = CFM2203
	};

	/// <summary>
	/// Has no explicit type or values, so it is int-backed with Both as 0.
	/// </summary>
	public enum ProtocolStyle { Both, Serial, Network };

	/// <summary>
	/// The values 0x2A to 0x2F are 42 to 47, the number at the end of each name. Latest is an alias
	/// of 0x2F, so a higher value added later does not change Latest unless Latest is reassigned.
	/// </summary>
	public enum ProtocolVer : ushort
	{
		// hex codes:
		OLDER_42 = 0x2A,
		DEC2016_43 = 0x2B,
		FEB2017_44 = 0x2C,
		OCT2017_45 = 0x2D,
		MAR2020_46 = 0x2E,
		Jul2021_47 = 0x2F,
		Latest = Jul2021_47
	};

	/// <summary>
	/// The QPM enums have no explicit underlying type, so they are int-backed, unlike the
	/// byte-backed enums above. None is 0.
	/// </summary>
	public enum QPMFailReset
    {
		[Key("None")]
		None = 0,
		[Key("ResetShutdown")]
		ResetShutdown = 1,
	};

	/// <summary>
	/// Implicit values: OFF 0, ON 1.
	/// </summary>
	public enum QPMMode
    {
		[Key("OFF")]
		OFF,
		[Key("ON")]
		ON,
	};

	public enum QPMResetMethod
    {
		[Key("OFF")]
		OFF,
		[Key("ON")]
		ON,
	};

	/// <summary>
	/// NoChange, 0, is the default value.
	/// </summary>
	public enum QPMState
    {
		[Key("No Change")]
		NoChange,
		[Key("Release")]
		Release,
		[Key("Lock")]
		Lock,
		[Key("Measure")]
		Measure,
	};

	/// <summary>
	/// The three masks cover all 16 bits without overlap: Point is the low 14 bits, Pulse1 is bit
	/// 14 and Pulse2 is bit 15. For 0xC123, &amp; Point gives 0x0123 and both pulse bits are set.
	/// </summary>
	public static class RealtimeConstants
	{
		public const ushort Pulse1 = 0x4000;
		public const ushort Pulse2 = 0x8000;
		public const ushort Point = 0x3FFF;
	}

	/// <summary>
	/// Backed by a byte, with the values 0 to 4; None, 0, is the default.
	/// </summary>
	public enum RelayFunction : byte {
	[Key("set_MI_None")]
	None=0,
	[Key("IO_RelayFunctionPass")]
	Pass=1,
	[Key("IO_RelayFunctionFail")]
	Fail=2,
	[Key("IO_RelayFunctionPassOrFail")]
	PassOrFail=3,
	[Key("IO_RelayFunctionShutdown")]
	ShutDown=4
	};

	/// <summary>
	/// NO is 0 and therefore the default value.
	/// </summary>
	public enum RelayState : byte {
	[Key("IO_RelayStateNO")]
	NO=0,
	[Key("IO_RelayStateNC")]
	NC=1
	};

	/// <summary>
	/// Shares 0 to 8 with LearnFailResetMethods and adds QPMLink at 9, which only this enum has.
	/// </summary>
	public enum ResetMethods : byte {
		[Key("set_MI_None")]
		None=0,
		[Key("IO_SDMethodKeypad")]
		Keypad=1,
		[Key("login_Password")]
		Password=2,
		[Key("IO_SDMethodInput1")]
		Input1=3,
		[Key("IO_SDMethodInput2")]
		Input2=4,
		[Key("IO_SDMethodInput3")]
		Input3=5,
		[Key("IO_SDMethodInput4")]
		Input4=6,
		[Key("IO_SDMethodInput5")]
		Input5=7,
		[Key("IO_SDMethodInput6")]
		Input6=8,
		[Key("IO_QPMLink")]
		QPMLink=9
	};
	#endregion
}
