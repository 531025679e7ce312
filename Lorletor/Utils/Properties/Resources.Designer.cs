namespace Lorletor.Utils.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorletor.Utils.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Cancelled
        {
            get { return ResourceManager.GetString("Cancelled", resourceCulture); }
        }

        internal static string ChecksumError
        {
            get { return ResourceManager.GetString("ChecksumError", resourceCulture); }
        }

        internal static string CommunicationPortOpenFail
        {
            get { return ResourceManager.GetString("CommunicationPortOpenFail", resourceCulture); }
        }

        internal static string Complete
        {
            get { return ResourceManager.GetString("Complete", resourceCulture); }
        }

        internal static string ConnectingPort
        {
            get { return ResourceManager.GetString("ConnectingPort", resourceCulture); }
        }

        internal static string CurrentRecordPercent
        {
            get { return ResourceManager.GetString("CurrentRecordPercent", resourceCulture); }
        }

        internal static string CurrentRecordPercentNone
        {
            get { return ResourceManager.GetString("CurrentRecordPercentNone", resourceCulture); }
        }

        internal static string Idle
        {
            get { return ResourceManager.GetString("Idle", resourceCulture); }
        }

        internal static string InitiatingTransfer
        {
            get { return ResourceManager.GetString("InitiatingTransfer", resourceCulture); }
        }

        internal static string LogDownloadCorrupted
        {
            get { return ResourceManager.GetString("LogDownloadCorrupted", resourceCulture); }
        }

        internal static string LogEndFail
        {
            get { return ResourceManager.GetString("LogEndFail", resourceCulture); }
        }

        internal static string LogEndSuccess
        {
            get { return ResourceManager.GetString("LogEndSuccess", resourceCulture); }
        }

        internal static string LogRetrProgress
        {
            get { return ResourceManager.GetString("LogRetrProgress", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap no
        {
            get
            {
                object obj = ResourceManager.GetObject("no", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string NoProduct
        {
            get { return ResourceManager.GetString("NoProduct", resourceCulture); }
        }

        internal static string NoProductCode
        {
            get { return ResourceManager.GetString("NoProductCode", resourceCulture); }
        }

        internal static string PortConnected
        {
            get { return ResourceManager.GetString("PortConnected", resourceCulture); }
        }

        internal static string ProgHandshaking
        {
            get { return ResourceManager.GetString("ProgHandshaking", resourceCulture); }
        }

        internal static string TotalRecordsPercent
        {
            get { return ResourceManager.GetString("TotalRecordsPercent", resourceCulture); }
        }

        internal static string TotalRecordsPercentNone
        {
            get { return ResourceManager.GetString("TotalRecordsPercentNone", resourceCulture); }
        }

        internal static string TransferCancelled
        {
            get { return ResourceManager.GetString("TransferCancelled", resourceCulture); }
        }

        internal static string TransferFailed
        {
            get { return ResourceManager.GetString("TransferFailed", resourceCulture); }
        }

        internal static string TransferSuccess
        {
            get { return ResourceManager.GetString("TransferSuccess", resourceCulture); }
        }

        internal static string UserCancelled
        {
            get { return ResourceManager.GetString("UserCancelled", resourceCulture); }
        }

        internal static string XModemRecv
        {
            get { return ResourceManager.GetString("XModemRecv", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap yes
        {
            get
            {
                object obj = ResourceManager.GetObject("yes", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
