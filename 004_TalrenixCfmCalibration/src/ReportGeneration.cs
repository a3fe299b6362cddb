/*
 * Produces a calibration report by loading a native library for each call, finding its
 * CreateReportPDF export and calling it through a marshalled delegate. The instance holds the
 * state passed along: a unit-mode code, a force-unit index and two parallel arrays of readings.
 * Callers set these properties before calling CreateReportPDF. The report also gets the
 * calibration information, channel and name. The conversion factor it sends is derived from the
 * force-unit index, and the library is freed again whether the call succeeds or throws.
 */
using System;
using System.Windows.Forms;
using System.Security;
using Talrenix.Cfm.Library;

namespace Talrenix.Cfm.Calibration
{
    /// <summary>
    /// Each named band starts at its value and spans 500 counts, except the first, which spans 300
    /// to 499. MaxRange is the upper bound and RangeCount is the number of bands, used as an array
    /// length.
    /// </summary>
    public enum PeakRange : ushort
    {
        R300to499 = 300,
        R500to999 = 500,
        R1000to1499 = 1000,
        R1500to1999 = 1500,
        R2000to2499 = 2000,
        R2500to2999 = 2500,
        R3000to3499 = 3000,
        R3500to3999 = 3500,
        MaxRange = 4000,
        RangeCount = 8
    }

    public class ReportWrapper
	{
        /// <summary>
        /// The parameter order and types must match the native export exactly. Each string is
        /// marshalled as a UTF-16 pointer, and the arrays go as bare pointers with no length passed
        /// beside them.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        delegate void CalibrateCFM(
                double[]  valuesCFM,
                double[]  valuesAct,
                double  factor,
                byte unitId,
                byte btUnitMode,
                byte btChan,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcCompany,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcName,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcAddress,
	            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcCPMSerialNumber,
	            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcCalibrateDeviceMake,
	            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcCalibrateDeviceModel,
	            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcCalibrateDeviceSerialNumber,
	            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcCalibrateDeviceDateCode,
	            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcSensorPartNumber,
	            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                string wcSensorSerialNumber,
                double dCalLimit);

        /// <summary>
        /// The values are the byte indexes stored in ForceUnitIndex and sent to the native report
        /// as unitId.
        /// </summary>
        public enum ConvFactor : int
        {
            LBS = 0, // Index to unitForceNames[]
            KGF = 1, // Kilograms-force 
            NWT = 2, // Newtons
            KNW = 3, // Kilo-Newtons
            EU = 4, // Engineering Units
            MV = 5 // Millivolts 
        }

        /// <summary>
        /// The byte code of the selected mode is passed to the native report as btUnitMode.
        /// </summary>
        public enum UnitModes : byte
        {
            Unknown = 0x00,
            CFM4100 = 0xC9,
            CFM4200 = 0xCA,
            CFM4103 = 0xCB,
            CFM4203 = 0xCC,
            CFM2100 = 0xCD,
            CFM2103 = 0xCE,
            CFM2203 = 0xCF,
            CFM1000 = 0xD0
        }

        private UnitModes _unitMode;

        public UnitModes UnitMode
        {
            get
            {
                return _unitMode;
            }
            set
            {
                _unitMode = value;
            }
        }

        IntPtr hinstLib = new IntPtr();

        /// <summary>
        /// Both arrays have RangeCount (8) elements, one slot per PeakRange band, and the same
        /// index pairs the CFM reading with the actual reading.
        /// </summary>
        public double[] _dValuesCFM = new double[(int)PeakRange.RangeCount];
        public double[] _dValuesAct = new double[(int)PeakRange.RangeCount];

        // 1 Kilogram-Force (kgf) = 2.205 Pounds-Force (lbf/lbs)
        // 1 Pound-Force = 4.448 Newtons
        private double _dFactor = 224.808943; // Kilo-Newtons to Pounds-Force
        private byte _btForceUnitIdx = (byte) ConvFactor.KNW; // Kilo-Newtons by default

        /// <summary>
        /// Returns the reciprocal of GetConvFactor for the same index, so for KNW 224.808943 ×
        /// 0.00444822 ≈ 1. LBS, EU, MV and any unknown index give 1.
        /// </summary>
        public static double ConvertToLBs(byte forceUnitsIdx)
        {
            return forceUnitsIdx == (byte)ConvFactor.KGF ? 0.45359237 : (forceUnitsIdx == (byte)ConvFactor.KNW ? 0.00444822 :
                (forceUnitsIdx == (byte)ConvFactor.NWT ? 4.44822162 : 1) );
        }

        /// <summary>
        /// Multiplier from the selected unit to pounds-force, so 2 kN × 224.808943 ≈ 449.6 lbf.
        /// LBS, EU, MV and any unlisted index give 1, which leaves values unchanged.
        /// </summary>
        public static double GetConvFactor(byte forceUnitsIdx)
        {
            return ( forceUnitsIdx == (byte)ConvFactor.KGF ? 2.20462262 : (forceUnitsIdx == (byte)ConvFactor.KNW ? 224.808943 :
                (forceUnitsIdx == (byte)ConvFactor.NWT ? 0.224808943 : 1 )) );
        }

        /// <summary>
        /// Enum overload; the cast keeps the same lookup as the byte version.
        /// </summary>
        public static double GetConvFactor( ConvFactor convertfrom )
        {
            return GetConvFactor( (byte)convertfrom );
        }

        public static double ConvertToLBs(ConvFactor convertfrom)
        {
            return ConvertToLBs((byte)convertfrom);
        }

        public byte ForceUnitIndex
        {
            get
            {
                return _btForceUnitIdx;
            }
            set
            {
                _btForceUnitIdx = value;
            }
        }

        public double[] ValuesCFM
        {
            get
            {
                return _dValuesCFM;
            }
            set
            {
                _dValuesCFM = value;
            }
        }

        public double[] ValuesAct
        {
            get
            {
                return _dValuesAct;
            }
            set
            {
                _dValuesAct = value;
            }
        }

        /// <summary>
        /// Returns true only when the library loads, the export is found and the native call
        /// returns. It returns false when either lookup fails, and any exception reaches the
        /// caller.
        /// </summary>
        public bool CreateReportPDF( Calibrate.Information calInfo, int channel, string name )
		{
            bool ret = false;
            IntPtr libCFM = IntPtr.Zero;

            try
            {
                libCFM = NativeMethods.LoadLibrary("CalibrateCFM.dll");

                if( libCFM != IntPtr.Zero )
                {
                    // A zero address means the export was not found, and the method then returns
                    // false without calling anything.
                    IntPtr procAddress = NativeMethods.GetProcAddress(libCFM, "CreateReportPDF");

                    if (procAddress != IntPtr.Zero)
                    {
                        // The delegate points into the loaded module, so it is usable only until
                        // the finally block frees the library.
                        CalibrateCFM CalibrateCFMFunc = (CalibrateCFM)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(procAddress, typeof(CalibrateCFM));

                        // The factor comes from ForceUnitIndex, so the factor and the unit index
                        // always agree. The channel cast to byte keeps only its low 8 bits, so 256
                        // becomes 0. The name argument fills the second string parameter, wcName.
                        CalibrateCFMFunc(
                            ValuesCFM,
                            ValuesAct,
                            GetConvFactor(ForceUnitIndex),
                            ForceUnitIndex,
                            (byte) UnitMode,
                            (byte)channel,
                            calInfo.CompanyName,
                            name,
                            calInfo.CompanyAddress,
                            calInfo.CfmSerialNo,
                            calInfo.DevMake,
                            calInfo.DevModel,
                            calInfo.DevSerialNo,
                            calInfo.DevDateCode,
                            calInfo.SensorPartNo1,
                            calInfo.SensSerialNo1,
                            calInfo.CalibrationLimit );

                        ret = true;
                    }
                }
            }
            catch( Exception )
            {
                // Rethrowing keeps the original stack trace, and the finally block still releases
                // the library.
                throw;
            }
            finally
            {
                // The check is needed because the library is freed only when LoadLibrary returned
                // a handle.
                if( libCFM != IntPtr.Zero )
                {
                    NativeMethods.FreeLibrary(libCFM);
                }
            }

            return ret;
        }
    }
}
