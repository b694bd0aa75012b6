/*
 * Fills a set of public static string fields with UI messages for one language, read from
 * Lang\Languge.xml under the application base folder. GetXMLValue picks the root's child whose
 * element name is the language and stores each of its children's text in DicLanguage, keyed by the
 * child's name with an underscore prefix. It then copies every entry into the public field of the
 * same name by reflection. Fields with no matching element keep their prior value, which is null
 * until first filled, so GetXMLValue must run before they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace MultiLingual
{
    public class PublicLanguage
    {
        /// <summary>
        /// Maps field names such as _OpenFailed to text. It is protected, so GetFields, which
        /// returns only public fields, never treats it as a target.
        /// </summary>
        protected static Dictionary<string, string> DicLanguage = new Dictionary<string, string>();
        /// <summary>
        /// Each field below is filled from the element of the same name without the leading
        /// underscore: _OpenFailed comes from &lt;OpenFailed&gt;.
        /// </summary>
        public static string _OpenFailed;
        public static string _PCTOFIC;
        public static string _PETCD;
        public static string _IncorrectDataFormat;
        public static string _IncorrectDataLength;
        public static string _IncorrectData;
        public static string _WrongInitial;
        public static string _TerminationError;
        public static string _DataLength5;
        public static string _DataLength2;
        /// <summary>
        /// Digits and underscores are part of the element name: _DataLength11_12 comes from
        /// &lt;DataLength11_12&gt;.
        /// </summary>
        public static string _DataLength68;
        public static string _DataLength11_12;
        public static string _DataLength12_13;
        public static string _DataLength13_14;
        public static string _DataLength7_8;
        public static string _DataLength5_6_9_11;
        public static string _ONDIA;
        public static string _SystemCharacterError;
        public static string _CannotConvertIllegalUPCA;
        public static string _NMCAMC;
        public static string _IncorrectCheckBit;
        /// <summary>
        /// _ONDIA and _ONDIA_ are separate fields fed by separate elements, ONDIA and ONDIA_.
        /// </summary>
        public static string _ONDIA_;
        public static string _TSCCBD;
        public static string _ONDCBGU;
        public static string _UCSC;
        public static string _NSCWF;
        public static string _UTISCAD;
        public static string _TEDCNBF;
        public static string _UnrecognizedEncodingType;
        public static string _IncorrectTyping;
        public static string _CountryCode49;
        public static string _GenerateInvalidASCIICode;
        public static string _DCAE;
        public static string _DigitalCodingFailed;
        public static string _TDCIC;
        public static string _TDIGTL;
        public static string _UnidentifiableData;
        /// <summary>
        /// _TDCIC1 reads element TDCIC1, not TDCIC.
        /// </summary>
        public static string _TDCIC1;
        public static string _SelectPicture;
        public static string _AllSupportedImage;
        public static string _TDOUACIB;
        public static string _ECDSB;
        public static string _CDPD;
        public static string _Error;
        public static string _TIDIWPRE;
        public static string _TSDDNMTBCR;
        public static string _IsSave;
        public static string _label;
        public static string _InitializationComplete;
        public static string _AlignLeft;
        public static string _AlignVCenter;
        public static string _AlignRight;
        public static string _AlignTop;
        public static string _AlignHCenter;
        public static string _AlignBottom;
        public static string _SameWidth;
        public static string _SameHeight;
        public static string _SpaceAcross;
        public static string _SpaceDown;
        public static string _Horizontally;
        public static string _VerticalCentering;
        public static string _WinText;
        public static string _Barcode;
        public static string _QRCode;
        public static string _Image;
        /// <summary>
        /// Separate from Default.RFID, because reflection here only touches fields of
        /// PublicLanguage.
        /// </summary>
        public static string _RFID;
        public static string _Table;
        public static string _Line;
        public static string _Rectangle;
        public static string _CreateTheTaskFirst;
        public static string _EFPCANTP;
        public static string _Exportsuccessful;
        public static string _ExportFailed;
        public static string _ReadThe;
        public static string _PreviewFailed;
        public static string _SaveSuccessful;
        public static string _SaveFailed;
        public static string _ApplicationError;
        public static string _OEPOC;
        public static string _Connected;
        public static string _ConnectionFailed;
        public static string _Test;
        public static string _Initializer;
        public static string _ReselectTheTable;
        public static string _UpdateConnectioNode;
        public static string _ReconnectDataSource;
        public static string _CTCDS;
        public static string _ConnectDataSources;
        public static string _ConnectionThread;
        public static string _DataQueryQuccessful;
        public static string _DataQueryFailed;
        public static string _DSCF;
        public static string _TQCSIIATQRIN;
        public static string _Prompt;
        public static string _PleaseUseInRadioMode;
        public static string _Restart;
        public static string _SendVerificationCode;
        public static string _PageSettings;
        public static string _Preview;
        public static string _PictureEncryption;
        public static string _Language;
        public static string _NullData;
        public static string _FileDoesNotExist;
        public static string _SharedTemplates;
        public static string _CloudTemplates;
        public static string _CloudTemplatesSearch;
        public static string _ExecuteSucc;
        public static string _ExecFailure;
        public static string _CloudTemplatesDeleteFolderConfirmation;
        public static string _CloudTemplatesAddFolderConfirmation;
        public static string _CloudTemplatesAddFolderConfirmation2;
        public static string _CloudTemplatesCoverFileConfirmation;
        public static string _CloudTemplatesNewCreateFolder;
        public static string _CloudTemplatesRenameCreateFolder;
        public static string _CloudTemplatesMobileCreateFolder;
        public static string _CloudTemplatesDeleteFileConfirmation;
        public static string _FEOFC;
        public static string _Locking;
        public static string _Unlock;
        public static string _SignIn;
        public static string _Set;
        public static string _NewVersionFound;
        public static string _UpdatedVersion;
        public static string _LatestVersion;
        public static string _UpdateContent;
        public static string _NotUpdated;
        public static string _UpdateNow;
        public static string _ICTLV;
        public static string _CheckForUpdates;
        public static string _CloudData;
        public static string _FileHint;
        public static string _UploadFailed;
        public static string _UploadSucceeded;
        public static string _FileCobertura;
        public static string _PleaseLogIn;
        public static string _UploadTitle;
        public static string _CloudDataDeleteFileConfirmation;
        public static string _DownloadSuccessful;
        public static string _DownloadFailed;
        public static string _DatabaseConnection;
        public static string _DataSource;
        public static string _MemberInfo;
        public static string _MemberNearTime;
        public static string _InsertColumn;
        public static string _BarcodeSetting;
        public static string _Skip;
        public static string _Next;
        public static string _Knows;

        //窗体帮助信息
        public static string _Newlabel;
        /// <summary>
        /// Each field ending in Contant pairs with the field above it but is read from its own
        /// element, for example NewlabelContant.
        /// </summary>
        public static string _NewlabelContant;
        //窗体帮助信息
        public static string _AddElement;
        /// <summary>
        /// PublicLanguage._AddElement is separate from NavigationHelper._AddElement; each class
        /// fills only its own fields.
        /// </summary>
        public static string _AddElementContant;
        //窗体帮助信息
        public static string _ElementAttribute;
        public static string _ElementAttributeContant;
        //窗体帮助信息
        public static string _ElementOperation;
        public static string _ElementOperationContant;
        //窗体帮助信息
        public static string _Print;
        public static string _PrintContant;


        //窗体帮助信息
        public static string _MoreHelp;
        //窗体帮助信息
        public static string _MoreHelpContant;
        //登录页面

        public static string _CantLoad;

        public static string _ErrorVerificationCode;

        public static string _Account;
        public static string _Password;
        public static string _ConfirmPassword;

        public static string _IdentifyingCode;

        public static string _RegisteFail;
        public static string _Plsbb;
        public static string _RIS;

        public static string _NetStatusError;
        public static string _PasswordsDiffer;
        public static string _SelectIndustry;
        public static string _Petca;

        /// <summary>
        /// language is used as an XPath relative to the root element, so en-US selects the child
        /// element &lt;en-US&gt;; it must therefore be a valid element name.
        /// </summary>
        public static void GetXMLValue(string language)
        {
            try
            {
                XmlDocument myXMLDoc = new XmlDocument();
                myXMLDoc.XmlResolver = null;
                // Resolved from the AppDomain base folder, whereas Default and Localization build
                // their paths from Application.StartupPath.
                string file = AppDomain.CurrentDomain.BaseDirectory + @"Lang\Languge.xml";
                myXMLDoc.Load(file);
                XmlElement root = myXMLDoc.DocumentElement;
                // If no child matches, SelectSingleNode returns null and reading ChildNodes
                // throws. The catch below logs the message and no field changes.
                XmlNodeList nodelist = root.SelectSingleNode(language).ChildNodes;
                foreach (XmlNode node in nodelist)
                {
                    // Add throws on a repeated element name, which ends the method through the
                    // outer catch before any field is assigned. A comment node becomes _#comment
                    // and matches no field.
                    DicLanguage.Add("_" + node.Name, node.InnerText);
                }
                foreach (var item in DicLanguage)
                {
                    Type type = typeof(PublicLanguage);
                    try
                    {
                        // Assigns the string to the public static field named by the key. Keys
                        // with no such field are skipped by the null check, and a failing
                        // assignment is ignored so the remaining entries still apply.
                        type.GetFields().FirstOrDefault(f => f.Name == item.Key)?.SetValue(item.Value, item.Value);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message text is logged, not the exception type or stack trace.
                SimpleLog.Log(ex.Message);
            }
        }
    }
}
