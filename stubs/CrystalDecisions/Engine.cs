// Stand-in for the Crystal Reports runtime (a report renderer that no registry serves): only the
// members that PeldeTix's report classes and ReportViewer use. A report keeps the data source and
// logon it is given; with no .rpt layout to read, Database.Tables lists no table.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
    }

    public class ExportOptions { }

    public class RequestContext { }
}

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport();
        string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;

    public class ReportDocument : Component
    {
        public virtual string ResourceName { get; set; }
        public object DataSource { get; private set; }
        public string LogonUserID { get; private set; }
        public string LogonPassword { get; private set; }
        public Database Database { get; } = new Database();
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        /// <summary>
        /// This stub stores any object. The real ReportDocument.SetDataSource takes a DataSet,
        /// DataTable or other supported source and binds it to the report's tables.
        /// </summary>
        public void SetDataSource(object dataSource) { DataSource = dataSource; }

        public void SetDatabaseLogon(string user, string password)
        {
            LogonUserID = user;
            LogonPassword = password;
        }
    }

    public class ReportClass : ReportDocument { }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class Tables : List<Table> { }

    public class Table
    {
        public TableLogOnInfo LogOnInfo { get; private set; } = new TableLogOnInfo();
        public string Location { get; set; }
        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo) { LogOnInfo = logOnInfo; }
    }

    public class ReportDefinition
    {
        /// <summary>
        /// There are always five empty sections here, where the real ReportDefinition lists the
        /// sections of the loaded report layout.
        /// </summary>
        public List<Section> Sections { get; } = new List<Section>
        {
            new Section(), new Section(), new Section(), new Section(), new Section(),
        };
    }

    public class Section { }
}
