/*
 * Declares strongly typed Crystal Reports wrappers, each tied by ResourceName to one embedded .rpt
 * file. Five of them also get a component that serves the report through the report-source cache.
 * CandidateNOAddress, CandidatesNOReport, CandidateYesReport, ClientNOReport and ClientYesReport
 * each expose their first five sections as Section1 to Section5. Each Cached companion answers the
 * ICachedReport questions with fixed values and builds a fresh wrapper on demand. DeliveryReport
 * and ReDeliveryReport only name their resource. No class here holds state of its own, and every
 * setter in the file discards its value.
 */
namespace PeldeTix
{
    /// <summary>
    /// Wrapper for CandidateNOAddress.rpt. The base ReportClass loads the report content from the
    /// resource named below, so renaming the .rpt file means changing ResourceName too.
    /// </summary>
    public class CandidateNOAddress : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Calls only the base constructor; nothing else is set up here.
        /// </summary>
        public CandidateNOAddress() : base() { }

        /// <summary>
        /// Overrides the base property with a fixed name. The setter returns without storing
        /// anything, so assigning a different name has no effect and the getter keeps returning
        /// this one.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CandidateNOAddress.rpt";
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// Browsable(false) keeps this property out of the designer's property grid, and
        /// DesignerSerializationVisibility.Hidden stops the designer from writing it into generated
        /// code. The same pair sits on every section accessor in this file, in either order.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Section1 to Section5 read indexes 0 to 4 of ReportDefinition.Sections on each
                // get. They return the sections in the order the report defines them and assume
                // the report has at least five.
                return this.ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }

    /// <summary>
    /// ToolboxBitmap takes the toolbox icon from the resource report.bmp in the assembly that
    /// declares ExportOptions, and every Cached class here uses the same icon. This component lets
    /// a report source obtain CandidateNOAddress reports through ICachedReport.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCandidateNOAddress : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// Parameterless, so a designer can create the component; it holds no fields.
        /// </summary>
        public CachedCandidateNOAddress() : base() { }

        /// <summary>
        /// Always true, and the setter ignores its value, as do the setters of ShareDBLogonInfo and
        /// CacheTimeOut in this class.
        /// </summary>
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// Fixed at false; assignments are discarded.
        /// </summary>
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// Returns the library's CachedReportConstants.DEFAULT_TIMEOUT rather than a value of its
        /// own.
        /// </summary>
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// Builds a new CandidateNOAddress on each call; no instance is kept here.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            CandidateNOAddress rpt = new CandidateNOAddress();
            // Copies this component's Site so the new report is sited in the same container. A
            // component that was never placed on a designer has a null Site, and that null is
            // copied as is.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// The request argument is not read; every call returns null.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            return null;
        }
    }

    /// <summary>
    /// Same shape as CandidateNOAddress but bound to CandidatesNOReport.rpt; mind the plural
    /// Candidates in both the type name and the resource name.
    /// </summary>
    public class CandidatesNOReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CandidatesNOReport() : base() { }

        /// <summary>
        /// Returns CandidatesNOReport.rpt and ignores assignment, like the other ResourceName
        /// overrides.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CandidatesNOReport.rpt";
            }
            set
            {
                return;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 4 is the fifth section. A report with fewer sections makes this getter
                // fail when it is read, not when the object is built.
                return this.ReportDefinition.Sections[4];
            }
        }
    }

    /// <summary>
    /// Cache component for CandidatesNOReport, with the same fixed answers as
    /// CachedCandidateNOAddress.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCandidatesNOReport : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedCandidatesNOReport() : base() { }

        /// <summary>
        /// The three ICachedReport properties repeat the CachedCandidateNOAddress values:
        /// cacheable, no shared logon info and the default timeout.
        /// </summary>
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                return;
            }
        }

        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                return;
            }
        }

        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// Only the type created differs from the other CreateReport methods; Site is copied the
        /// same way.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            CandidatesNOReport rpt = new CandidatesNOReport();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            return null;
        }
    }

    /// <summary>
    /// Wrapper for CandidateYesReport.rpt, with the same five section accessors.
    /// </summary>
    public class CandidateYesReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CandidateYesReport() : base() { }

        public override string ResourceName
        {
            get
            {
                // This string is the only link between the class and its report file; no other
                // member here names it.
                return "CandidateYesReport.rpt";
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// The section accessors here mirror those of CandidateNOAddress, at indexes 0 to 4.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }

    /// <summary>
    /// Cache component for CandidateYesReport.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCandidateYesReport : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedCandidateYesReport() : base() { }

        /// <summary>
        /// Fixed at true. Changing caching for this report means editing this getter, because the
        /// setter stores nothing.
        /// </summary>
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                return;
            }
        }

        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// DEFAULT_TIMEOUT is read from the library on each call, so it follows whatever value that
        /// constant has.
        /// </summary>
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                return;
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            CandidateYesReport rpt = new CandidateYesReport();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            return null;
        }
    }

    /// <summary>
    /// Wrapper for ClientNOReport.rpt, built like the candidate wrappers above.
    /// </summary>
    public class ClientNOReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ClientNOReport() : base() { }

        public override string ResourceName
        {
            get
            {
                return "ClientNOReport.rpt";
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// Section1 reads index 0 of the loaded definition. As with the other wrappers,
        /// ReportDefinition is only touched when a section property is read.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }

    /// <summary>
    /// Cache component for ClientNOReport; its CreateReport returns a new ClientNOReport.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedClientNOReport : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedClientNOReport() : base() { }

        /// <summary>
        /// Fixed answers again: cacheable true, shared logon false and the library's default
        /// timeout.
        /// </summary>
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                return;
            }
        }

        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                return;
            }
        }

        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                return;
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            ClientNOReport rpt = new ClientNOReport();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            return null;
        }
    }

    /// <summary>
    /// Wrapper for ClientYesReport.rpt, the last class in this file with section accessors.
    /// </summary>
    public class ClientYesReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ClientYesReport() : base() { }

        public override string ResourceName
        {
            get
            {
                return "ClientYesReport.rpt";
            }
            set
            {
                return;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Hidden))]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }

    /// <summary>
    /// Cache component for ClientYesReport, the last ICachedReport implementation in the file.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedClientYesReport : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedClientYesReport() : base() { }

        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// Fixed at false, with a setter that does nothing, as in every Cached class here.
        /// </summary>
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                return;
            }
        }

        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// Works like the other CreateReport methods: it makes a new ClientYesReport, copies Site
        /// and caches nothing here.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            ClientYesReport rpt = new ClientYesReport();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Like every GetCustomizedCacheKey here, it returns null for any request, including a null
        /// one.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            return null;
        }
    }
}

namespace PeldeTix
{
    /// <summary>
    /// Typed wrapper for the embedded report "DeliveryReport.rpt".
    /// </summary>
    public class DeliveryReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Has only a constructor and ResourceName. With no Section properties, its sections are
        /// reachable only through ReportDefinition.Sections.
        /// </summary>
        public DeliveryReport() : base() { }

        public override string ResourceName
        {
            get
            {
                return "DeliveryReport.rpt";
            }
            // Discards the assigned value, so ResourceName stays DeliveryReport.rpt.
            set
            {
                return;
            }
        }
    }

    /// <summary>
    /// Typed wrapper for the embedded report "ReDeliveryReport.rpt".
    /// </summary>
    public class ReDeliveryReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Built the same way as DeliveryReport, for ReDeliveryReport.rpt.
        /// </summary>
        public ReDeliveryReport() : base() { }

        public override string ResourceName
        {
            get
            {
                return "ReDeliveryReport.rpt";
            }
            // Discards the assigned value, like every ResourceName setter here.
            set
            {
                return;
            }
        }
    }
}
