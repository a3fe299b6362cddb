using System.Xml;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Linq.Expressions;

using System.Collections.Concurrent;

using System.IO.Ports;

namespace Talrenix.Cfm.Protocol
{
    #region ChannelSettings
    /// <summary>
    /// Represents the protocol (1.35.3H) settings of a single processor.
    /// </summary>
    public class ChannelSettings : Settings, IChannelSettings
    {
        /// <summary>
        /// Built lazily by Default on first read and then shared by every caller, so changing it
        /// changes the defaults for everyone. Call Clone() to get a copy that can be edited.
        /// </summary>
        private static IChannelSettings _default;

        #region Public Members
        /// <summary>
        /// Length of the hex record in characters. The last field (OutputScaleUnits) sits at offset
        /// 105 and is one character wide, so the full layout ends at 106. The getters below lower
        /// this to 88 or 90 when they meet a shorter record. Because the field is static, later
        /// parameterless instances, including Default if it has not been built yet, are then sized
        /// from the shorter value.
        /// </summary>
        private static int _dataLen = 106;

        /// <summary>
        /// Clones this object.
        /// </summary>
        /// <returns></returns>
        public IChannelSettings Clone()
        {
            // Passes the same Response and a string copy of the current data. The clone therefore
            // starts with equal settings, and later Set calls on either object do not show up in
            // the other.
            return new ChannelSettings(Response, this.data.ToString());
        }

        /// <summary>
        /// Sets the all properties to the default as indicated in the protocol 
        /// doc.
        /// </summary>
        public override void SetDefault()
        {
             // Every assignment goes through a setter that writes hex into the record, so this
             // order has no effect on the result. The scaling and multi-reference setters further
             // down do nothing when the record is too short to hold their fields.
             Enabled = true;
             SensorUnits = SensorUnits.Lbs;
             SensorMode = SensorMode.ACCompression;
             TrigPreTrigTime = 10;
             TrigDurationTime = 80;
             TrigIntStartLevel = 10;
             TrigIntFilter = 5;
             // AlignmentHeight uses a 2-character field, so any value above 255 (0xFF) cannot be
             // read back from it.
             AlignmentHeight = 20;
             AlignmentSlope = AlignmentSlope.FallingEdge;
             // Velocity region defaults rise 1 < 25 < 95. VRegion4 is set to 90 further down.
             VRegion1 = 1;
             VRegion2 = 25;
             VRegion3 = 95;
             SigmaAnaEnabled = false;
             // TolSSigmaLimit is a 2-character field, so it holds 0 to 255.
             TolSSigmaLimit = 30;
             TolSigMinTol = 800;
             // 1000 is 0x3E8, which fits the 4-character field (maximum 0xFFFF = 65535).
             TolGcdaLimit = 1000;
             CMM_Enabled = true;
             //Cda_L_Weight
             Cda_L_Weight_R1 = 10;
             Cda_L_Weight_R2 = 50;
             Cda_L_Weight_R3 = 40;
             //Cda_L_CompFact
             Cda_L_CompFact_R1 = 10;
             Cda_L_CompFact_R2 = 18;
             Cda_L_CompFact_R3 = 10;
             //CMM_Weight
             CMM_Weight_R1 = 50;
             CMM_Weight_R2 = 30;
             CMM_Weight_R3 = 20;
             Err_Priority_Lim = 115;
             Err_Priority_Val = 50;
             // 16 is written as "10" in hex. The field is 2 characters wide.
             ATR_Rate = 16;
             ART_Recalc_Limit = 600;
             LearnTolerance = 30;
             // The minimum learn cycle count (5) stays below the maximum (16). Both are
             // 2-character fields.
             LearnCyclesMin = 5;
             LearnCyclesMax = 16;
             // LearnGain has a single hex character, so only 0 to 15 can be stored.
             LearnGain = 1;
             MaxProcDev = 100;
             VRegion4 = 90;
            
             // The setters from here on are silently ignored when the record ends before their
             // offset, for example in an 88-character record.
             MultiRefMode = MultiReferenceMode.MultiRefDisabled;
             MultiRefChannels = 1;

             ScalingMode = 0;
             InputScaleUnits = InputScaledUnits.mV;
             InputScaleRange = 50;
             OutputScaleUnits = SensorUnits.N;
             OutputScaleRange = 50;

            // Reset the Default and Modified status of the object.
            ResetModified();
        }

        /// <summary>
        /// Gets or sets the channel number.
        /// </summary>
        public ushort Channel
        {
            // Falls back to channel 1 when there is no header, or when reading the header throws.
            // The getter therefore never throws.
            get
            {
                try
                {
                    if (Header != null)
                    {
                        return Header.Channel;
                    }
                    return 1;
                }
                catch
                {
                }
                return 1;
            }
            set
            {
                // The value is cast to byte, so only the low 8 bits are kept: 257 becomes 1. With
                // no Header this throws NullReferenceException, unlike the getter.
                Header.Channel = (byte)value;
            }
        }

        /// <summary>
        /// Gets or sets the channel mode.
        /// </summary>
        public Mode Mode
        {
            // Offset 0, one hex character, so Mode values are limited to 0 to 15. Setting a Mode
            // above 15 produces more than one hex digit.
            get { return (Mode)byte.Parse(data.ToString(0, 1), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 0, 1);
            }
        }

        /// <summary>
        /// Gets or sets the channel enabled status.
        /// </summary>
        public bool Enabled
        {
            // Only the character '0' reads as false. Any other character at offset 1 reads as
            // true.
            get { return (data[1] == '0') ? false : true; }
            set
            {
                this.Set(value, 1);
            }
        }

        /// <summary>
        /// Gets or sets the channel sensor units.
        /// </summary>
        public SensorUnits SensorUnits
        {
            get { return (SensorUnits)byte.Parse(data.ToString(2, 1), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 2, 1);
            }
        }

        /// <summary>
        /// Gets or sets the range.
        /// </summary>
        public uint SensorRange
        {
            // Four hex characters at offsets 3 to 6, so the range tops out at 65535 (0xFFFF) even
            // though the property type is uint.
            get { return uint.Parse(data.ToString(3, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 3, 4);
            }
        }

        /// <summary>
        /// Gets or sets the sensor mode.
        /// </summary>
        public SensorMode SensorMode
        {
            get { return (SensorMode)byte.Parse(data.ToString(7, 1), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 7, 1);
            }
        }

        /// <summary>
        /// Gets or sets the pre trigger time.
        /// </summary>
        public uint TrigPreTrigTime
        {
            // Four hex characters at offsets 8 to 11. For example, "000A" reads as 10, the
            // default.
            get { return uint.Parse(data.ToString(8, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 8, 4);
            }
        }

        /// <summary>
        /// Gets or sets the trigger duration time.
        /// </summary>
        public uint TrigDurationTime
        {
            get { return uint.Parse(data.ToString(12, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 12, 4);
            }
        }

        /// <summary>
        /// Gets or sets the internal trigger start level.
        /// </summary>
        public ushort TrigIntStartLevel
        {
            // Two hex characters at offsets 16 and 17, giving 0 to 255.
            get { return ushort.Parse(data.ToString(16, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 16, 2);
            }
        }

        /// <summary>
        /// Gets or sets the internal trigger filter.
        /// </summary>
        public ushort TrigIntFilter
        {
            get { return ushort.Parse(data.ToString(18, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 18, 2);
            }
        }

        /// <summary>
        /// Gets or sets the alignment height.
        /// </summary>
        public ushort AlignmentHeight
        {
            get { return ushort.Parse(data.ToString(20, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 20, 2);
            }
        }

        /// <summary>
        /// Gets or sets the alignment slope.
        /// </summary>
        public AlignmentSlope AlignmentSlope
        {
            // Offset 22, one hex character, parsed as an int and then cast to the enum.
            get { return (AlignmentSlope)int.Parse(data.ToString(22, 1), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 22, 1);
            }
        }

        /// <summary>
        /// Gets or sets region 1 for velocity calculations.
        /// </summary>
        public ushort VRegion1
        {
            get { return ushort.Parse(data.ToString(23, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 23, 2);
            }
        }

        /// <summary>
        /// Gets or sets region 2 for velocity calculations.
        /// </summary>
        public ushort VRegion2
        {
            get { return ushort.Parse(data.ToString(25, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 25, 2);
            }
        }

        /// <summary>
        /// Gets or sets region 3 for velocity calculations.
        /// </summary>
        public ushort VRegion3
        {
            get { return ushort.Parse(data.ToString(27, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 27, 2);
            }
        }

        /// <summary>
        /// Gets or sets the 7q-Q Only Enabled status. This setting is used in conjunction with the 7q-Q sigma limitation setting to activate the 7q–Q sigma limit. When it is enabled, the processor calculates the sigma value using the weighted 7q–Q (specified yield) value and adjusts this result by a factor of 2. This adjustment is made to correlate the magnitude of the sigma value calculation between the Che-Q and 7q–Q methods. This mode is used along with AUTOMATE program to calibrate sigma accurately. This setting is hidden ad defaulted to 0.
        /// </summary>
        public bool SigmaAnaEnabled
        {
            // Like Enabled, only '0' reads as false.
            get { return (data[29] == '0') ? false : true; }
            set { this.Set(value, 29); }
        }

        /// <summary>
        /// Gets or sets a value indicating to the processor the maximum sigma value at which point a process variation has occured and must be recalculated.
        /// </summary>
        public ushort TolSSigmaLimit
        {
            get { return ushort.Parse(data.ToString(30, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 30, 2);
            }
        }

        /// <summary>
        /// Gets or sets the minimum tolerance sigma value in N<sup>2</sup>.
        /// </summary>
        public uint TolSigMinTol
        {
            get { return uint.Parse(data.ToString(32, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 32, 4);
            }
        }

        /// <summary>
        /// Gets or sets the Che-Q data calculation upper limit defined as a percentage of the sensor range. This setting defines the upper limit of the Che-Q data calculation region.
        /// </summary>
        public uint TolGcdaLimit
        {
            get { return uint.Parse(data.ToString(36, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 36, 4);
            }
        }

        /// <summary>
        /// Gets or sets the CMM blocks enabled status. This setting allows access to the CMM versus GEMZ blocks.
        /// </summary>
        public bool CMM_Enabled
        {
            // Offset 40 holds a single flag character. Only '0' reads as false.
            get { return (data[40] == '0') ? false : true; }
            set { this.Set(value, 40); }
        }

        /// <summary>
        /// Gets or sets the Che-Q Region 1 Weighting Factor. This factor is used in the generation of the Che-Q calculation. This setting is a percentage of the calculated Che-Q (specified yield).
        /// </summary>
        public ushort Cda_L_Weight_R1
        {
            get { return ushort.Parse(data.ToString(41, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 41, 2);
            }
        }

        /// <summary>
        /// Gets or sets the Che-Q Region 2 Weighting Factor. This factor is used in the generation of the Che-Q calculation. This setting is a percentage of the calculated Che-Q (specified yield).
        /// </summary>
        public ushort Cda_L_Weight_R2
        {
            get { return ushort.Parse(data.ToString(43, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 43, 2);
            }
        }

        /// <summary>
        /// Gets or sets the Che-Q Region 3 Weighting Factor. This factor is used in the generation of the Che-Q calculation. This setting is a percentage of the calculated Che-Q (specified yield).
        /// </summary>
        public ushort Cda_L_Weight_R3
        {
            get { return ushort.Parse(data.ToString(45, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 45, 2);
            }
        }

        /// <summary>
        /// Gets or sets the Che-Q Region 1 Compensation Factor. This factor is used to compensate the Che-Q calculation due to changes in process velocity. This setting is a percentage of the Che-Q weighting factor (Cda_L_Weight) with a range of 0 to 100 percent.
        /// </summary>
        public ushort Cda_L_CompFact_R1
        {
            // Parsed as a byte and widened to ushort. Two hex characters never exceed 0xFF, so the
            // byte parse cannot overflow here.
            get { return byte.Parse(data.ToString(47, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 47, 2);
            }
        }

        /// <summary>
        /// Gets or sets the Che-Q Region 2 Compensation Factor. This factor is used to compensate the Che-Q calculation due to changes in process velocity. This setting is a percentage of the Che-Q weighting factor (Cda_L_Weight) with a range of 0 to 100 percent.
        /// </summary>
        public ushort Cda_L_CompFact_R2
        {
            get { return byte.Parse(data.ToString(49, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 49, 2);
            }
        }

        /// <summary>
        /// Gets or sets the Che-Q Region 3 Compensation Factor. This factor is used to compensate the Che-Q calculation due to changes in process velocity. This setting is a percentage of the Che-Q weighting factor (Cda_L_Weight) with a range of 0 to 100 percent.
        /// </summary>
        public ushort Cda_L_CompFact_R3
        {
            get { return byte.Parse(data.ToString(51, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 51, 2);
            }
        }

        /// <summary>
        /// Gets or sets the CMM Region 1 Weighting Factor. This factor is used in the generation of the CMM effective yield calculation. This setting is a percentage of the yield at the specified strain level. A secondary CMM effective yield is generated for each Food.
        /// </summary>
        public ushort CMM_Weight_R1
        {
            get { return ushort.Parse(data.ToString(53, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 53, 2);
            }
        }

        /// <summary>
        /// Gets or sets the CMM Region 2 Weighting Factor. This factor is used in the generation of the CMM effective yield calculation. This setting is a percentage of the yield at the specified strain level. A secondary CMM effective yield is generated for each FEE.
        /// </summary>
        public ushort CMM_Weight_R2
        {
            get { return ushort.Parse(data.ToString(55, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 55, 2);
            }
        }

        /// <summary>
        /// Gets or sets the CMM Region 3 Weighting Factor. This factor is used in the generation of the CMM effective yield calculation. his setting is a percentage of the yield at the specified strain level. A secondary CMM effective yield is generated for each FEE.
        /// </summary>
        public ushort CMM_Weight_R3
        {
            get { return ushort.Parse(data.ToString(57, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 57, 2);
            }
        }

        /// <summary>
        /// Gets or sets the Che-Q Error Priority Limit. This limit defines the upper limit for priority registry control over CMM priority control. Above this limit, priority control resides with the CMM value; below this limit, control resides with the Che-Q value. The limit value is 1/100 in (0.01 in) per second.
        /// </summary>
        public uint Err_Priority_Lim
        {
            // Four hex characters at offsets 59 to 62. The default of 115 is stored as 0x73.
            get { return uint.Parse(data.ToString(59, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 59, 4);
            }
        }

        /// <summary>
        /// Gets or sets the Che-Q Error Priority Value. This setting defines the change in the priority factor (Err-Priority-Val) between the CMM and the Che-Q process calculations. This setting is in hex and is added or subtracted from the Err-Priority-Val setting every AT cycle.
        /// </summary>
        public uint Err_Priority_Val
        {
            get { return uint.Parse(data.ToString(63, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 63, 4);
            }
        }

        /// <summary>
        /// Gets or sets the GAGE Block Response Rate. This setting is used to set the responsiveness of the GAGE block to fluctuations in the process. In a completely managed system, the GAGE block performs a moving average of the process at which it can be configured to respond. The setting is defined as 2 raised to the power of the indicted time (2^n) between 0.125 and 32.0 seconds
        /// </summary>
        public ushort ATR_Rate
        {
            get { return ushort.Parse(data.ToString(67, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 67, 2);
            }
        }

        /// <summary>
        /// Gets or sets the ART Learn Re-Calculation Limit.  This setting is used to indicate the upper limit at which a learn (automeasure) must be performed in cycles.
        /// </summary>
        public uint ART_Recalc_Limit
        {
            get { return uint.Parse(data.ToString(69, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 69, 4);
            }
        }

        /// <summary>
        /// Gets or sets the Variable Learn Tolerance setting. This setting defines the convergence tolerance needed during a Learn Mode sequence. This setting is defined in terms of the average 1-sigma resolution of the measurement converged upon.
        /// </summary>
        public uint LearnTolerance
        {
            get { return uint.Parse(data.ToString(73, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 73, 4);
            }
        }

        /// <summary>
        /// Gets or sets the Variable Learn Minimum Cycles setting. This setting defines the minimum number of measuring cycles required in a variable learn mode sequence. This setting ranges from 0 to 32.
        /// </summary>
        public ushort LearnCyclesMin
        {
            get { return ushort.Parse(data.ToString(77, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 77, 2);
            }
        }

        /// <summary>
        /// Gets or sets the Variable Learn Maximum Cycles setting. This setting defines the maximum number of measuring cycles allowed in a variable learn mode sequence. This setting ranges from 0 to 32.
        /// </summary>
        public ushort LearnCyclesMax
        {
            get { return ushort.Parse(data.ToString(79, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 79, 2);
            }
        }

        /// <summary>
        /// Gets or sets the process variation gain setting. This setting defines the process correction gain and thus the system responsiveness to process variations.
        /// </summary>
        public ushort LearnGain
        {
            // Single character at offset 81. The 4-character MaxProcDev field follows straight
            // after it, at offset 82.
            get { return ushort.Parse(data.ToString(81, 1), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 81, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Maximum Process Deviation from the Learn Mode setting. This setting allows 5AM to perform AutoLearn when the process deviates beyond this setting from the yield reference.
        /// </summary>
        public uint MaxProcDev
        {
            get { return uint.Parse(data.ToString(82, 4), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 82, 4);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the process velocity calculation upper region limit defined as a percentage of the sensor range. This setting defines the upper limit of the velocity calculation.
        /// </summary>
        public ushort VRegion4
        {
            get { return ushort.Parse(data.ToString(86, 2), System.Globalization.NumberStyles.HexNumber); }
            set
            {
                this.Set(value.ToString("X"), 86, 2);
            }
        }

        /// <summary>
        /// Gets or sets the Multi-Reference Enablement Mode. This setting is used to enable multi-reference configuration of the Che-Q, CMM and ART blocks within the 5AM process controller.
        /// </summary>
        public MultiReferenceMode MultiRefMode
        {
            get 
            {
                // The field at offset 88 exists only when the record is longer than 88 characters.
                // In a shorter record, Disabled is reported and the shared length is recorded as
                // 88.
                if (data.Length > 88)
                {
                    return (MultiReferenceMode)ushort.Parse(data.ToString(88, 1),
                        System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    _dataLen = 88;
                    return MultiReferenceMode.MultiRefDisabled;
                }
            }
            set
            {
                // In a short record the value is dropped without error. Reading it back then
                // returns MultiRefDisabled rather than what was set.
                if (data.Length > 88)
                {
                    this.Set(value.ToString("X"), 88, 1);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value for Any Multi-Reference Channel Designation.  This setting is used to select the number of channels and reference data sets that can be obtained from the EtherCAT networked processor.
        /// </summary>
        public ushort MultiRefChannels
        {
            get
            {
                // Offset 89 requires a length of at least 90. A shorter record yields 0, while the
                // factory default set through SetDefault is 1.
                if (data.Length > 89)
                {
                    return ushort.Parse(data.ToString(89, 1),
                        System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    _dataLen = 88;
                    return 0;
                }
            }
            set
            {
                if (data.Length > 89)
                {
                    this.Set(value.ToString("X"), 89, 1);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value for Scaling Mode. If scaling mode is enabled, some internal block are expressed in internal engineering units.
        /// Range:  0x00: Scaling Disabled
        ///         0x01: Scaling Enabled
        /// Note: Scaling mode can only be changed when the channel is in no learn mode
        /// </summary>
        public ushort ScalingMode
        {
            get
            {
                // Offset 90 requires a length of at least 91. A shorter record yields 0 (scaling
                // disabled).
                if (data.Length > 90)
                {
                    return ushort.Parse(data.ToString(90, 1),
                        System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    _dataLen = 90;
                    return 0;
                }
            }
            set
            {
                if (data.Length > 90)
                {
                    this.Set(value.ToString("X"), 90, 1);
                }
            }
        }


        /// <summary>
        /// Gets or sets a value for Scale Range. This setting is used to set the scale range of the sensor in Scale Range Units engineering units (-R or +R). Sensor ranges, velocity and sensor sampling rate set in the sensor range settings subsection of the MinMax block have an even side.
        /// </summary>
        public uint ScaleRange
        {
            get
            {
                // The field spans offsets 91 to 94, so the guard requires at least 95 characters
                // and not just the first offset.
                if (data.Length > 94)
                {
                    return uint.Parse(data.ToString(91, 4),
                    System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    _dataLen = 90;
                    return 0;
                }
            }
            set
            {
                if (data.Length > 94)
                {
                    this.Set(value.ToString("X"), 91, 4);
                }
            }
        }


        /// <summary>
        /// Gets or sets a value for Scale Range sensor units. This setting is used to define the scale range engineering units for Scale Range setting 
        /// </summary>
        /// <retval>range: [0x01 (lbf), 0x02 (kg), 0x03 (N), 0x04 (kN)].</retval>
        public SensorUnits ScaleRangeUnits
        {
            // Offset 95 is a single character and requires a length of at least 96. A shorter
            // record reports Lbs.
            get
            {
                if (data.Length > 95)
                {
                    return (SensorUnits)byte.Parse(data.ToString(95, 1),
                        System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    _dataLen = 90;
                    return SensorUnits.Lbs;
                }
            }
            set
            {
                if (data.Length > 95)
                {
                    this.Set(value.ToString("X"), 95, 1);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value for Input Scale Range. This setting is used to set the voltage range of the sensor signal (0 – U-max). 
        /// Range:	0 to 200,000 mV or
        ///         0 to 200,000 engineering units (depending on input scaling units selected).
        /// </summary>
        public uint InputScaleRange
        {
            get
            {
                // The field spans offsets 96 to 99, so at least 100 characters are required. The
                // documented 200,000 maximum cannot be held in four hex characters, which top out
                // at 65535.
                if (data.Length > 99)
                {
                    return uint.Parse(data.ToString(96, 4),
                    System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    _dataLen = 90;
                    return 0;
                }
            }
            set
            {
                if (data.Length > 99)
                {
                    this.Set(value.ToString("X"), 96, 4);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value for InputScale Units. This setting is used to define the input scale and setting for input scale range.
        /// </summary>
        /// <retval>range: [0x00 (mV), 0x01 (*10^3 eu)].</retval>
        public InputScaledUnits InputScaleUnits
        {
            get
            {
                // Offset 100 is a single character. A shorter record reports mV, the factory
                // default.
                if (data.Length > 100)
                {
                    return (InputScaledUnits)byte.Parse(data.ToString(100, 1),
                        System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    _dataLen = 90;
                    return InputScaledUnits.mV;
                }
            }
            set
            {
                if (data.Length > 100)
                {
                    this.Set(value.ToString("X"), 100, 1);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value for  Output Scale Range. This setting is used to set the scale range of the sensor in Output Scaling Units engineering units (-R or +R). Sensor ranges, velocity and sensor sampling rate set in the sensor range settings subsection of the MinMax block have an even side.
        /// </summary>
        public uint OutputScaleRange
        {
            get
            {
                // The field spans offsets 101 to 104. Reading it requires a length of at least
                // 105.
                if (data.Length > 104)
                {
                    return uint.Parse(data.ToString(101, 4),
                    System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    _dataLen = 90;
                    return 0;
                }
            }
            set
            {
                if (data.Length > 104)
                {
                    this.Set(value.ToString("X"), 101, 4);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value for Output Scale Units .	This setting is used to define the output scaling engineering units.
        /// </summary>
        /// <retval>range: [0x01 (lbf), 0x02 (kg), 0x03 (N), 0x04 (kN)].</retval>
        public SensorUnits OutputScaleUnits
        {
            get
            {
                // Last field of the layout. Offset 105 requires the full 106-character record.
                if (data.Length > 105)
                {
                    return (SensorUnits)byte.Parse(data.ToString(105, 1),
                        System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    _dataLen = 90;
                    return SensorUnits.Lbs;
                }
            }
            set
            {
                if (data.Length > 105)
                {
                    this.Set(value.ToString("X"), 105, 1);
                }
            }
        }

        /// <summary>
        /// Writes all public XML elements to the specified stream.
        /// </summary>
        /// <param name="w">XmlWriter</param>
        public override void WriteXmlElements(XmlWriter w)
        {
            // Write the all properties to the specified XmlWriter
            w.WriteStartElement("ChannelSettingsNT");

            // Channel falls back to 1 when there is no header, so this element is always written.
            w.WriteElementString( // unsignedInt
                "Channel", this.Channel.ToString());

            // Each enum is written as one boolean child per listed member. When the stored value
            // matches none of them, every child is false.
            w.WriteStartElement("ChannelStatus");
            // Invariant culture with ToLower produces "true" and "false", the lowercase form an
            // XML Schema boolean expects. Plain bool.ToString gives "True".
            w.WriteElementString( // boolean
                "Run", (this.Mode == Mode.Run).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "Learn", (this.Mode == Mode.Learn).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "NoLearn", (this.Mode == Mode.NoLearn).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "ShutDown", (this.Mode == Mode.ShutDown).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "LearnFail", (this.Mode == Mode.LearnFail).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "ProcessDev", (this.Mode == Mode.ProcessDev).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "CriticalFail", (this.Mode == Mode.CriticalFail).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "QPMFail", (this.Mode == Mode.QPMFail).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // ChannelStatus

            // boolean from the .XML Schema definition
            w.WriteElementString("Enabled", Enabled.ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());

            // The same one-child-per-member pattern is used for SensorUnits, ScaleRangeUnits and
            // OutputScaleUnits, with the same six child names.
            w.WriteStartElement("SensorUnits");
            w.WriteElementString( // boolean
                "Lbs", (this.SensorUnits == SensorUnits.Lbs).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "Kg", (this.SensorUnits == SensorUnits.Kg).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "N", (this.SensorUnits == SensorUnits.N).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "kN", (this.SensorUnits == SensorUnits.kN).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "eu", (this.SensorUnits == SensorUnits.eu).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "mV", (this.SensorUnits == SensorUnits.mV).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // SensorUnits

            // Integer ToString with no format writes plain decimal digits, for example 65535.
            w.WriteElementString("SensorRange", this.SensorRange.ToString());

            w.WriteStartElement("SensorMode");
            w.WriteElementString( // boolean
                "ACCompression", (this.SensorMode == SensorMode.ACCompression).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "ACTension", (this.SensorMode == SensorMode.ACTension).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "DCCompression", (this.SensorMode == SensorMode.DCCompression).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "DCTension", (this.SensorMode == SensorMode.DCTension).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // SensorMode

            w.WriteElementString( // unsignedInt
                "TrigPreTrigTime", this.TrigPreTrigTime.ToString());

            w.WriteElementString( // unsignedInt
                "TrigDurationTime", this.TrigDurationTime.ToString());

            w.WriteElementString( // unsignedInt
                "TrigIntStartLevel", this.TrigIntStartLevel.ToString());

            w.WriteElementString( // unsignedInt
                "TrigIntFilter", this.TrigIntFilter.ToString());

            w.WriteElementString( // unsignedInt
                "AlignmentHeight", this.AlignmentHeight.ToString());

            w.WriteStartElement("AlignmentSlope");
            w.WriteElementString( // boolean
                "RisingEdge", (this.AlignmentSlope == AlignmentSlope.RisingEdge).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "FallingEdge", (this.AlignmentSlope == AlignmentSlope.FallingEdge).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "SlopePeak", (this.AlignmentSlope == AlignmentSlope.SlopePeak).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // AlignmentSlope

            w.WriteElementString("VRegion1", this.VRegion1.ToString());

            w.WriteElementString("VRegion2", this.VRegion2.ToString());

            w.WriteElementString("VRegion3", this.VRegion3.ToString());

            // Here bool.ToString is used without lowering the case, so this element carries "True"
            // or "False".
            w.WriteElementString("SigmaAnaEnabled", this.SigmaAnaEnabled.ToString());

            w.WriteElementString("TolSSigmaLimit", this.TolSSigmaLimit.ToString());

            w.WriteElementString("TolSigMinTol", this.TolSigMinTol.ToString());

            w.WriteElementString("TolGcdaLimit", this.TolGcdaLimit.ToString());

            w.WriteElementString("CMM_Enabled", this.CMM_Enabled.ToString());

            w.WriteElementString("Cda_L_Weight_R1", this.Cda_L_Weight_R1.ToString());
            w.WriteElementString("Cda_L_Weight_R2", this.Cda_L_Weight_R2.ToString());
            w.WriteElementString("Cda_L_Weight_R3", this.Cda_L_Weight_R3.ToString());

            w.WriteElementString("Cda_L_CompFact_R1", this.Cda_L_CompFact_R1.ToString());
            w.WriteElementString("Cda_L_CompFact_R2", this.Cda_L_CompFact_R2.ToString());
            w.WriteElementString("Cda_L_CompFact_R3", this.Cda_L_CompFact_R3.ToString());

            w.WriteElementString("CMM_Weight_R1", this.CMM_Weight_R1.ToString());
            w.WriteElementString("CMM_Weight_R2", this.CMM_Weight_R2.ToString());
            w.WriteElementString("CMM_Weight_R3", this.CMM_Weight_R3.ToString());

            w.WriteElementString("Err_Priority_Lim", this.Err_Priority_Lim.ToString());
            w.WriteElementString("Err_Priority_Val", this.Err_Priority_Val.ToString());

            w.WriteElementString("ATR_Rate", this.ATR_Rate.ToString());

            w.WriteElementString("ART_Recalc_Limit", this.ART_Recalc_Limit.ToString());

            w.WriteElementString("LearnTolerance", this.LearnTolerance.ToString());

            w.WriteElementString("LearnCyclesMin", this.LearnCyclesMin.ToString());
            w.WriteElementString("LearnCyclesMax", this.LearnCyclesMax.ToString());

            w.WriteElementString("LearnGain", this.LearnGain.ToString());

            w.WriteElementString("MaxProcDev", this.MaxProcDev.ToString());

            w.WriteElementString("VRegion4", this.VRegion4.ToString());

            // On a short record MultiRefMode reads as Disabled, so MultiRefDisabled is written as
            // true.
            w.WriteStartElement("MultiReferenceMode");
            w.WriteElementString( // boolean
                "MultiRefDisabled", (this.MultiRefMode == MultiReferenceMode.MultiRefDisabled).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "MultiRefAuto", (this.MultiRefMode == MultiReferenceMode.MultiRefAuto).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "MultiRefRandom", (this.MultiRefMode == MultiReferenceMode.MultiRefRandom).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // MultiReferenceMode

            // From here on, the getters on a short record return their fallback values (0, Lbs or
            // mV), and those fallbacks are written out as if they were stored.
            w.WriteElementString("MultiRefChannels", this.MultiRefChannels.ToString());

            w.WriteElementString("ScalingMode", this.ScalingMode.ToString());

            w.WriteElementString("ScaleRange", this.ScaleRange.ToString());

            w.WriteStartElement("ScaleRangeUnits");
            w.WriteElementString( // boolean
                "Lbs", (this.ScaleRangeUnits == SensorUnits.Lbs).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "Kg", (this.ScaleRangeUnits == SensorUnits.Kg).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "N", (this.ScaleRangeUnits == SensorUnits.N).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "kN", (this.ScaleRangeUnits == SensorUnits.kN).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "eu", (this.ScaleRangeUnits == SensorUnits.eu).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString( // boolean
                "mV", (this.ScaleRangeUnits == SensorUnits.mV).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // ScaleRangeUnits

            w.WriteElementString("InputScaleRange", this.InputScaleRange.ToString());

            // The element names here are Lbs and Kg, but the values compare against
            // InputScaledUnits.mV and InputScaledUnits.eu.
            w.WriteStartElement("InputScaledUnits");
            w.WriteElementString(
                "Lbs", (this.InputScaleUnits == InputScaledUnits.mV).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString(
                "Kg", (this.InputScaleUnits == InputScaledUnits.eu).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // InputScaledUnits

            w.WriteElementString("OutputScaleRange", this.OutputScaleRange.ToString());

            w.WriteStartElement("OutputScaleUnits");
            // boolean from the .XML Schema definition
            w.WriteElementString("Lbs", (this.OutputScaleUnits == SensorUnits.Lbs).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Kg", (this.OutputScaleUnits == SensorUnits.Kg).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("N", (this.OutputScaleUnits == SensorUnits.N).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("kN", (this.OutputScaleUnits == SensorUnits.kN).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("eu", (this.OutputScaleUnits == SensorUnits.eu).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("mV", (this.OutputScaleUnits == SensorUnits.mV).ToString(
                System.Globalization.CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // OutputScaleUnits

            // Closes ChannelSettingsNT. Every start element above has a matching end, so the
            // writer stays balanced.
            w.WriteEndElement(); // ChannelSettingsNT
        }
        #endregion

        #region Constructors/Finalizer
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ChannelSettings"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public ChannelSettings(string data) :
            this(null, data)
        { }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ChannelSettings"/> class with the default data length.
        /// </summary>
        internal ChannelSettings() :
            base(_dataLen, 
            (IResponse)null, 
            SettingsType.Channel)
        { }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ChannelSettings"/> class.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="data">The data.</param>
        internal ChannelSettings(IResponse response, string data)
            : base(data, response, SettingsType.Channel)
        { }
        #endregion

        /// <summary>
        /// Built once on first access and then reused. It takes its length from _dataLen at that
        /// moment and is filled through SetDefault.
        /// </summary>
        public static IChannelSettings Default
        {
            get
            {
                if (_default == null)
                {
                    // The parameterless constructor sizes the record from the static _dataLen.
                    ChannelSettings s = new ChannelSettings();
                    ((IChannelSettings)s).SetDefault();
                    _default = s;
                }
                return _default;
            }
        }


        public override string ToString()
        {
            // Returns the raw hex record and not a readable summary. Clone relies on this same
            // string form.
            return data.ToString();
        }

    }
    #endregion
}
