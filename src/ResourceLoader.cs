/*
 * Builds a device target's parameter tables from tab-separated configuration files embedded in the
 * executing assembly. LoadParameterResources picks the cell count and file pair, replaces the
 * contents of the two shared lists with fresh collections, then fills those same collections. The
 * cell file goes through a counting pass that records how many rows each file ID holds; those
 * counts give each cell's copy of a row its own element offset. Each loader stops at its first
 * exception and reports false, keeping rows already added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

namespace SBDataMap
{
    public class ResourceLoader
    {
        #region "EEPROM Parameter Metadata"
        /// <summary>
        /// Returns false for any target other than 0 (12 cells) or 1 (16 cells) without touching
        /// the shared lists; otherwise each list ends up holding exactly one new entry.
        /// </summary>
        internal bool LoadParameterResources(int targetId)
        {
            ParameterCollection _DevicesParameterCol = new ParameterCollection();
            ParameterCollection[] _DevicesCellParameterCol = null;

            int cellCount = 0;
            switch (targetId)
            {
                case 0:
                    cellCount = 12;
                    break;
                case 1:
                    cellCount = 16;
                    break;
                default :
                    return false;
            }

            _DevicesCellParameterCol = new ParameterCollection[cellCount];
            for (int i = 0; i < _DevicesCellParameterCol.Length; i++)
                _DevicesCellParameterCol[i] = new ParameterCollection(); 

            DevicesCellParameterCol.Clear();
            DevicesParameterCol.Clear();

            // The collections are added before they are filled, so the lists reference the
            // instances the loaders populate, and a failed load leaves a partly filled table in
            // place.
            DevicesCellParameterCol.Add(_DevicesCellParameterCol);
            DevicesParameterCol.Add(_DevicesParameterCol);

            bool loaded;
            switch (targetId)
            {
                case 0:
                    // Cell tables load before the master table; both are loaded, and the method
                    // returns false if either load fails.
                    loaded = _LoadCellParameterResources(_DevicesCellParameterCol, "Resources.bq78PL114S12_Cell.cfg", cellCount);
                    loaded &= _LoadParameterResources(_DevicesParameterCol, "Resources.bq78PL114S12_Master.cfg");
                    break;
                case 1:
                    loaded = _LoadCellParameterResources(_DevicesCellParameterCol, "Resources.bq78PL116_Cell.cfg", cellCount);
                    loaded &= _LoadParameterResources(_DevicesParameterCol, "Resources.bq78PL116_Master.cfg");
                    break;
                default:
                    return false;
            }
            return loaded;
        }
        /// <summary>
        /// Columns read: 0 name, 2 access level, 3 parsed as hex, 8 type code, 9 scale, 10 minimum,
        /// 11 maximum, 12 units, 31 file ID, 32 element. A row with fewer than 33 fields throws and
        /// ends the load with false.
        /// </summary>
        private bool _LoadParameterResources(ParameterCollection param, string fileName)
        {
            string strName = string.Empty;
            Parameter.ParamDataType dataType = Parameter.ParamDataType.None;
            int fileId = 0;
            int element = 0;
            double maxValue = 0d;
            double minValue = 0d;
            double scaleFactor = 0d;
            string units = string.Empty;
            bool readOnly = false;
            bool isCell = false;
            int access = 0;
            try
            {
                using (System.IO.StreamReader reader = new StreamReader(GetEmbeddedFile(Assembly.GetExecutingAssembly().GetName().Name, fileName)))
                {
                    while (!reader.EndOfStream)
                    {
                        string _line = reader.ReadLine();
                        string[] tmpstr = _line.Split(new char[] { '\t' });
                        // Skip comment lines that start with the # character
                        if (tmpstr[0].StartsWith("#") || string.IsNullOrEmpty(tmpstr[0]))
                            continue;

                        strName = tmpstr[0].Trim();
                        // For String and StringHex rows not named Password, the maximum from
                        // column 11 is replaced by STR_PARAM_OVERRIDE.
                        dataType = (Parameter.ParamDataType)Convert.ToInt16(tmpstr[8].Trim());
                        fileId = Convert.ToInt32(tmpstr[31].Trim());
                        element = Convert.ToInt32(tmpstr[32].Trim());
                        //-- set min and max first
                        minValue = Convert.ToDouble(tmpstr[10].Trim());
                        //-- Check if this is a string type with an override
                        maxValue = ((dataType == Parameter.ParamDataType.String || dataType == Parameter.ParamDataType.StringHex) && strName != "Password") ? STR_PARAM_OVERRIDE : Convert.ToDouble(tmpstr[11].Trim());

                        scaleFactor = Convert.ToDouble(tmpstr[9].Trim());
                        // A units field starting with &H becomes empty; otherwise it is trimmed
                        // and each run of six double quotes is removed.
                        units = (tmpstr[12].StartsWith("&H")) ? string.Empty : tmpstr[12].Trim().Replace("\"\"\"\"\"\"", "");
                        // When column 3, read as hex, equals 0xFF, access is 0; otherwise column 2
                        // is read as decimal. Example: access 3 exceeds READ_ONLY (2), so the
                        // parameter is read-only, while access 0 to 2 stays writable unless the
                        // type is UshortReadonly.
                        access = Convert.ToInt32(tmpstr[3].Trim(), 16) == 0xff ? 0 : Convert.ToInt32(tmpstr[2].Trim());
                        readOnly = (access <= READ_ONLY && dataType != Parameter.ParamDataType.UshortReadonly) ? false : true;
                        // Master parameters keep isCell false and cell number 0.
                        Parameter fp = new Parameter(strName, fileId, element, units, dataType, scaleFactor, minValue, maxValue, readOnly, isCell, 0);
                        param.Add(fp);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the file twice. The first pass stores one CellFileInfo per run of adjacent rows
        /// sharing a file ID, with that run's row count. The second pass makes one Parameter per
        /// row for every cell and puts cell i's copies in param[i].
        /// </summary>
        private bool _LoadCellParameterResources(ParameterCollection[] param, string fileName, int CellCount)
        {
            string strName = string.Empty;
            Parameter.ParamDataType dataType = Parameter.ParamDataType.None;
            int fileId = 0;
            int element = 0;
            double maxValue = 0d;
            double minValue = 0d;
            double scaleFactor = 0d;
            string units = string.Empty;
            bool readOnly = false;
            bool isCell = false;

            int cell = 0;
            try
            {
                int fileIndex = 0;
                // Both are fields shared across calls, so they are reset here; entries from an
                // earlier load would otherwise be found by the element lookup below.
                cfi = new CellFileInfo();
                cellFileInfo.Clear();
                using (System.IO.StreamReader reader = new StreamReader(GetEmbeddedFile(Assembly.GetExecutingAssembly().GetName().Name, fileName)))
                {
                    while (!reader.EndOfStream)
                    {
                        string _line = reader.ReadLine();
                        string[] tmpstr = _line.Split(new char[] { '\t' });
                        // Skip comment lines that start with the # character
                        if (tmpstr[0].StartsWith("#") || string.IsNullOrEmpty(tmpstr[0]))
                            continue;

                        fileId = Convert.ToInt32(tmpstr[31].Trim());
                        //---------------------------------------------------------------------
                        //Check if parameter already exists in the list
                        //---------------------------------------------------------------------
                        if (cfi.FileID == fileId)
                        {
                            cfi.ParameterCount++;
                        }
                        else
                        {
                            // A finished run is stored only when its file ID is nonzero. Example:
                            // IDs 5, 5, 5, 6, 6 store {5, 3} and leave {6, 2} running when the
                            // loop ends.
                            if (cfi.FileID != 0) 
                            {
                                cellFileInfo.Add(cfi);
                                cfi = new CellFileInfo();
                            }
                            cfi.FileID = fileId;
                            cfi.ParameterCount++;
                            // fileIndex counts runs started, so it exceeds the stored count by one
                            // while the last run is unsaved; that run is added after the loop.
                            fileIndex++;
                        }
                    }
                    //add last file
                    if (fileIndex > cellFileInfo.Count) 
                        cellFileInfo.Add(cfi);
                }
            }
            catch
            {
                return false;
            }
            try
            {
                using (System.IO.StreamReader reader = new StreamReader(GetEmbeddedFile(Assembly.GetExecutingAssembly().GetName().Name, fileName)))
                {
                    while (!reader.EndOfStream)
                    {
                        string _line = reader.ReadLine();
                        string[] tmpstr = _line.Split(new char[] { '\t' });
                        // Skip comment lines that start with the # character
                        if (tmpstr[0].StartsWith("#") || string.IsNullOrEmpty(tmpstr[0]))
                            continue;

                        // All fields are re-read from the row on each iteration, so element starts
                        // from the row's base value for every cell.
                        for (int i = 0; i < CellCount; i++)
                        {
                            strName = tmpstr[0].Trim();
                            dataType = (Parameter.ParamDataType)Convert.ToInt16(tmpstr[8].Trim());
                            fileId = Convert.ToInt32(tmpstr[31].Trim());
                            element = Convert.ToInt32(tmpstr[32].Trim());
                            //-- set min and max first
                            minValue = Convert.ToDouble(tmpstr[10].Trim());
                            maxValue = Convert.ToDouble(tmpstr[11].Trim());
                            scaleFactor = Convert.ToDouble(tmpstr[9].Trim());
                            units = (tmpstr[12].StartsWith("&H")) ? string.Empty : tmpstr[12].Trim().Replace("\"\"\"\"\"\"", "");

                            // With a count of one, no cell parameters are added at all.
                            if (CellCount == 1)
                                continue;
                            
                            isCell = true;
                            // Cell numbers are 1-based; array indexes are 0-based.
                            cell = i + 1;

                            // Cell 1 keeps the row's element, and the copy for index i is shifted
                            // by i times the row count of the first stored run with this file ID.
                            // Example: base element 2 in a run of 3 rows gives element 8 for cell
                            // 3 (i = 2).
                            if (i != 0)
                            {
                                //  --Calculate Element
                                foreach (CellFileInfo c in cellFileInfo)
                                {
                                    if (c.FileID == fileId)
                                    {
                                        element += (c.ParameterCount * i);
                                        break;
                                    }
                                }
                            }

                            // readOnly is never set in this method, so every cell parameter is
                            // writable.
                            Parameter p = new Parameter(strName, fileId, element, units, dataType, scaleFactor, minValue, maxValue, readOnly, isCell, cell);
                            param[i].Add(p);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The resource name is assemblyName + "." + fileName, so fileName must carry any folder
        /// prefix such as "Resources."; the callers here dispose the stream through their
        /// StreamReader.
        /// </summary>
        internal static Stream GetEmbeddedFile(string assemblyName, string fileName)
        {
            try
            {
                Assembly res = Assembly.Load(assemblyName);

                Stream file = res.GetManifestResourceStream(assemblyName + "." + fileName);

                if (file == null)
                    throw new Exception("Could not locate embedded resource '" + fileName + "' in assembly '" + assemblyName + "'");

                return file;
            }
            catch (Exception ex)
            {
                // Every failure, a missing resource included, is rethrown as a new Exception whose
                // message is prefixed with the assembly name, without the original as inner
                // exception.
                throw new Exception(assemblyName + ": " + ex.Message);
            }
        }

        #endregion

        #region "private declarations"
        internal List<ParameterCollection> DevicesParameterCol = new List<ParameterCollection>();
        internal List<ParameterCollection[]> DevicesCellParameterCol = new List<ParameterCollection[]>();
        /// <summary>
        /// CellFileInfo is a struct, so adding cfi to the list stores a copy, and later changes to
        /// cfi leave stored entries alone.
        /// </summary>
        internal List<CellFileInfo> cellFileInfo = new List<CellFileInfo>();
        internal struct CellFileInfo { public int FileID; public int ParameterCount; }
        internal CellFileInfo cfi = new CellFileInfo();
        #endregion

        #region "Private Constants"
        /// <summary>
        /// Maximum given to non-Password string parameters in place of column 11.
        /// </summary>
        internal const double STR_PARAM_OVERRIDE = 32d;
        /// <summary>
        /// Access levels above this value make a master parameter read-only.
        /// </summary>
        internal const int READ_ONLY = 2;
        #endregion
    }
}
