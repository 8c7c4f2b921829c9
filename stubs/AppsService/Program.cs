// Stand-in for the Apps WCF service (contract IApps) that the service reaches at
// https://service-management.example/Mobile/ApplicationServices/Apps.svc: a ServiceHost with
// BasicHttpBinding on a loopback address, behind the update server stand-in's nginx. It answers from a
// DataSet XML file, read again for each call (sample: stubs/apps.xml).
// Usage: AppsService.exe DATAFILE ADDRESS
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using UpdateService.AppServices;

namespace AppsService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    class Apps : IApps
    {
        private readonly string DataFile;

        public Apps(string DataFile)
        {
            this.DataFile = DataFile;
        }

        public bool TestConnection() => true;

        /// <summary>Table "Applications": the applications of that user.</summary>
        public DataSet GetApps(string UserName, string Language)
        {
            DataSet Data = Read();
            List<string> Ids = Rows(Data, "UserApplications").Where(Row => Row["UserName"].ToString() == UserName)
                .Select(Row => Row["Application_ID"].ToString()).ToList();
            return Answer(Data, ("Applications", Row => Ids.Contains(Row["ID"].ToString())));
        }

        /// <summary>Tables "Components", "Groups" and "Tiles" of that application.</summary>
        public DataSet GetAppProfile(string UserName, string Language, string AppID)
        {
            DataSet Data = Read();
            List<string> Components = Rows(Data, "ApplicationComponents").Where(Row => Row["Application_ID"].ToString() == AppID)
                .Select(Row => Row["Component_ID"].ToString()).ToList();
            List<string> Groups = Rows(Data, "Groups").Where(Row => Row["Application_ID"].ToString() == AppID)
                .Select(Row => Row["ID"].ToString()).ToList();
            return Answer(Data,
                ("Components", Row => Components.Contains(Row["ID"].ToString())),
                ("Groups", Row => Groups.Contains(Row["ID"].ToString())),
                ("Tiles", Row => Groups.Contains(Row["Group_ID"].ToString())));
        }

        public Task<bool> TestConnectionAsync() => Task.FromResult(TestConnection());

        public Task<DataSet> GetAppsAsync(string UserName, string Language) => Task.FromResult(GetApps(UserName, Language));

        public Task<DataSet> GetAppProfileAsync(string UserName, string Language, string AppID) => Task.FromResult(GetAppProfile(UserName, Language, AppID));

        private DataSet Read()
        {
            DataSet Data = new DataSet();
            Data.ReadXml(DataFile);
            return Data;
        }

        private static IEnumerable<DataRow> Rows(DataSet Data, string Table) => Data.Tables[Table].Rows.Cast<DataRow>();

        private static DataSet Answer(DataSet Data, params (string Table, Func<DataRow, bool> Wanted)[] Tables)
        {
            DataSet Result = new DataSet("Apps");
            foreach ((string Table, Func<DataRow, bool> Wanted) in Tables)
            {
                DataTable Copy = Data.Tables[Table].Clone();
                foreach (DataRow Row in Rows(Data, Table).Where(Wanted))
                {
                    Copy.ImportRow(Row);
                }
                Result.Tables.Add(Copy);
            }
            return Result;
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            ServiceHost Host = new ServiceHost(new Apps(args[0]), new Uri(args[1]));
            Host.AddServiceEndpoint(typeof(IApps), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, string.Empty);
            Host.Open();
            Console.WriteLine($"Apps service stand-in at {args[1]}, answering from {args[0]}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
