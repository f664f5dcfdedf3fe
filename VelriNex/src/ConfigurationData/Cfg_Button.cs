/*
 * Holds the button section of a configuration. ButtonOptions carries the supported subsection
 * list, and a tree of button events each holds its own list of actions. There are no constructors,
 * so all lists and objects start null and must be created by whoever fills the section.
 */
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    public class Cfg_ButtonData
    {
        #region Variables
        private ButtonOptions ObjOptions;
        private StructSectionMaster ObjSectionInfo;
        #endregion Variables

        #region Properties

        public ButtonOptions FObjOptions
        {
            get { return ObjOptions; }
            set { ObjOptions = value; }
        }

        public StructSectionMaster FObjSectionInfo
        {
            get { return ObjSectionInfo; }
            set { ObjSectionInfo = value; }
        }

        /// <summary>
        /// Each event owns a separate action list, which is null until it is assigned.
        /// </summary>
        public List<ButtonEventRecord> FListButtonEventRecord {get;set;}

        /// <summary>
        /// This is an int, so it reads as 0 when it has never been set.
        /// </summary>
        public int Fbutton0PushIndex { get; set; }

        #endregion Properties

    }

    public class ButtonEventRecord
    {
        public int FBtnEvtMstRefno { get; set; }
        public string FBtnEvtName { get; set; }
        public int FBtnEvtCode { get; set; }
        public List<ButtonActionRecord> FListButtonActionRecord { get; set; }
    }

    public class ButtonActionRecord
    {
        public int FBtnActionMstRefNo { get; set; }
        public string FBtnActionName { get; set; }
        public int FBtnActionCode { get; set; }
    }

    public class ButtonOptions
    {
        #region Variables

        private List<int> listSubSecSupp;

        #endregion Variables

        #region Properties

        /// <summary>
        /// This is a plain list of ints with no uniqueness or order kept by the class.
        /// </summary>
        public List<int> FlistSubSecSupp
        {
            get { return listSubSecSupp; }
            set { listSubSecSupp = value; }
        }

        #endregion Properties
    }
}
