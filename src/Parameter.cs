/*
 * Describes one device parameter for COM clients. IParameter fixes the dispatch IDs that
 * late-bound callers use. Parameter holds metadata set only by its internal constructor, plus two
 * string slots, Value and PendingValue, that callers can change. Only Value feeds ToString, which
 * turns the stored raw number into display text. It hex-formats bit-encoded values, undoes
 * two's-complement wraparound for signed types and multiplies by ScaleFactor.
 */
using System;
using System.Runtime.InteropServices;

namespace SBDataMap
{
    //IDispatch interface
    [Guid("45AF8612-0A93-40bb-AD8D-750400566F69"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IParameter
    {
        /// <summary>
        /// Dispatch IDs are what late-bound COM callers bind to, so renumbering or reusing one
        /// changes which member existing clients reach.
        /// </summary>
        [DispId(1)]
        string PendingValue{get;set;}
        [DispId(2)]
        string Value { get; set; }
        [DispId(3)]
        string Name { get;} 
        [DispId(4)]
        int FileID { get;} 
        [DispId(5)]
        int Element { get;} 
        [DispId(6)]
        string Units { get;} 
        [DispId(7)]
        double ScaleFactor { get;} 
        [DispId(8)]
        Parameter.ParamDataType DataType { get;} 
        [DispId(9)]
        double MinValue { get;} 
        [DispId(10)]
        double MaxValue { get;} 
        [DispId(11)]
        bool ReadOnly { get;} 
        [DispId(12)]
        bool IsCell { get;}
        [DispId(13)]
        bool IsTemp { get; }
        [DispId(14)]
        int Cell { get; }
        [DispId(15)]
        string ToString();
    }

    [Guid("48128207-4D9A-4fe1-AD83-69003B722286")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(IParameter))]
    [ProgId("TI.bq78PL11X.Parameter")]

    public class Parameter: IParameter
    {
        // Fields
        private string _Value = null;
        private string _PendingValue = null;

        // Properties
        public string Name{get{return _Name;}}
        public int FileID { get { return _FileID; } }
        public int Element { get { return _Element; } }
        public string Units { get { return _Units; } }
        public double ScaleFactor { get { return _ScaleFactor; } }
        public ParamDataType DataType { get { return _DataType; } }
        public double MinValue { get { return _MinValue; } }
        public double MaxValue { get { return _MaxValue; } }
        public bool ReadOnly { get { return _ReadOnly; } }
        public bool IsCell { get { return _IsCell; } }
        public bool IsTemp { get { return _IsTemp; } }
        public int Cell { get { return _Cell; } }

        public string Value 
        { 
            get 
            { 
                // A null field reads as an empty string here, while ToString tests the field
                // itself.
                if (_Value == null) return string.Empty; 
                return _Value; 
            }
            set
            {
                _Value = value;
            }
        }
        /// <summary>
        /// Unlike Value, this returns its field unchanged, so it reads null on an instance made
        /// with the parameterless constructor; the internal constructor sets both slots to empty
        /// strings.
        /// </summary>
        public string PendingValue
        {
            get
            {
                return _PendingValue;
            }
            set
            {
                _PendingValue = value;
            }
        }

        #region "Private variables"
        // Fields
        private string _Name;
        private int _FileID;
        private int _Element;
        private string _Units;
        private double _ScaleFactor;
        private ParamDataType _DataType;
        private double _MinValue;
        private double _MaxValue;
        private bool _ReadOnly;
        private bool _IsCell;
        private bool _IsTemp;
        private int _Cell;
        
        #endregion

        #region "Object initilization"
        /// <summary>
        /// Leaves every metadata field at its default, so Name and Units are null and DataType is
        /// BitEncoded (zero), not None.
        /// </summary>
        public Parameter()
        {
        }
        /// <summary>
        /// Units must not be null, because it is lower-cased below to decide IsTemp.
        /// </summary>
        internal Parameter(string name, int fileId, int element, string units, ParamDataType dataType, double scaleFactor, double minValue, double maxValue, bool readOnly, bool isCell, int cell)
        {
            _Name = name;
            _FileID = fileId;
            _Element = element;
            _Units = units;
            _ScaleFactor = scaleFactor;
            _DataType = dataType;
            _MinValue = minValue;
            _MaxValue = maxValue;
            _ReadOnly = readOnly;
            _IsCell = isCell;
            _Cell = cell;
            // The match is case-insensitive through ToLower, so "Kelvin" or "K/MIN" also mark the
            // parameter as a temperature.
            if ((units.ToLower() == "kelvin") || (units.ToLower() == "k/min"))
                _IsTemp = true;
            else 
                _IsTemp = false;

            Value = string.Empty;
            PendingValue = string.Empty ;
        }

        #endregion

        #region "Conversion and formatting functions"
        /// <summary>
        /// The loader casts the numeric type code from its configuration files to this enum, so
        /// these values must stay as they are; Byte through Sbyte run from 1 to 9.
        /// </summary>
        public enum ParamDataType
        {
            None = -1,
            BitEncoded = 0,
            Byte,
            Ushort,
            Short,
            Uint,
            Int,
            String,
            StringHex,
            UshortReadonly,
            Sbyte
        }
        /// <summary>
        /// Returns empty for any type without a case, including None, and lets Convert throw when
        /// the stored text is not numeric.
        /// </summary>
        public override string ToString()
        {
            double dWork = 0.0;
            string strRet = string.Empty;
            // A null or empty value gives an empty string.
            if (String.IsNullOrEmpty(this._Value)) return string.Empty;

            switch (this.DataType)
            {
                case ParamDataType.BitEncoded:
                    // Example: a stored "255" gives "0x00FF"; ScaleFactor is not applied to
                    // bit-encoded values.
                    strRet = string.Format("0x{0:X4}", System.Convert.ToInt32(this._Value));
                    break;
                case ParamDataType.Sbyte:
                    dWork = Convert.ToDouble(this._Value);
                    // Raw bytes above 127 wrap to negatives, so "200" becomes -56 before scaling;
                    // with a scale factor of 0.5 the text is "-28".
                    if (dWork > 127)
                        dWork = dWork - 256; 
                    strRet = string.Format("{0}", dWork * this.ScaleFactor);
                    break;
                case ParamDataType.Short:
                    dWork = Convert.ToDouble(this._Value);
                    // Same wrap for 16 bits: "65535" becomes -1 and "32768" becomes -32768.
                    if (dWork > 32767) 
                        dWork = dWork - 65536;
                    strRet= string.Format("{0}", dWork * this.ScaleFactor);
                    break;
                case ParamDataType.Int:
                    dWork = Convert.ToDouble(this._Value);
                    // Values above 8388607 are treated as 24-bit two's complement, so 16777215
                    // becomes -1; values up to 8388607 keep their sign as positive.
                    if (dWork > 8388607 )
                        dWork = dWork - 16777216;
                    strRet = string.Format("{0}", dWork * this.ScaleFactor);
                    break;
                case ParamDataType.String:
                case ParamDataType.StringHex:
                    // String types return the stored text unchanged and ignore ScaleFactor.
                    strRet = _Value;
                    break;
                case ParamDataType.Byte :
                case ParamDataType.Ushort:
                case ParamDataType.Uint:
                case ParamDataType.UshortReadonly :
                    // Unsigned types are only scaled: "100" with a scale factor of 0.5 gives "50".
                    strRet = string.Format("{0}", System.Convert.ToDouble(this._Value) * this.ScaleFactor);
                    break;
            }
            return strRet;
        }

        #endregion
    }
}
