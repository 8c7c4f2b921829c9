/*
 * Runs as a Windows service that, on a timer, stops a separate sync service, downloads and runs
 * setup files, then pulls application profiles from a remote service into local Access databases
 * before restarting the sync service. OnStart builds settings and logging and enables
 * ServiceExecute, whose Elapsed handler does all the work. The handler turns itself off and arms
 * FailSafe, whose 900000 ms (15 minute) interval turns ServiceExecute back on if a run ends
 * without stopping the service. The Access side uses one OleDb connection shared by five adapters,
 * which fill and update the shared DS_Application set, and the connection string is rewritten for
 * each target directory.
 */
namespace UpdateService {
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Security;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceProcess;
    using System.Threading;
    using System.Timers;

    public partial class UpdateService : ServiceBase {

        /// <summary>
        /// Stays null when OnStart fails before creating it, which is why most uses are
        /// null-checked.
        /// </summary>
        private LogFile Log;
        /// <summary>
        /// Created in OnStart and read by the timer handler for URLs and options; the handler also
        /// overwrites and persists several server keys on every run.
        /// </summary>
        private Settings m_Settings;
        /// <summary>
        /// Reset to false in OnStart and set to true in OnStop, alongside disabling both timers.
        /// </summary>
        private bool Terminate = false;

        /// <summary>
        /// InitializeComponent wires both timers' Elapsed handlers and the adapters' commands;
        /// nothing runs until OnStart enables ServiceExecute.
        /// </summary>
        public UpdateService() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds settings and the log, then enables ServiceExecute. An exception is logged if the
        /// log exists and is always written to the event log; when it is thrown before the last
        /// step, the service stays started with no timer running.
        /// </summary>
        protected override void OnStart(string[] args) {
            try {
                m_Settings = new Settings();
                Log = new LogFile() {
                    Filename = $"UpdateService Log ",
                    LogLevel = m_Settings.GetInt("LogLevel"),
                    Enabled = m_Settings.GetBool("Log"),
                    Path = m_Settings.GetString("LogPath"),
                    MaxSize = m_Settings.GetInt("LogSize") * 1024
                };
                Log.StartLogging();
                Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"UpdateService Service 1.4.1.2 Has Started");
                // Replaces the 60000 ms interval set at initialisation, so the handler first fires
                // 30 s after start.
                ServiceExecute.Interval = 30000;
                Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Execute Interval  = {ServiceExecute.Interval}");
                Terminate = false;
                ServiceExecute.Enabled = true;
            } catch (Exception ex) {
                if (Log != null) {
                    Log.Log(DateTime.Now, 4, GetType().Name, MethodBase.GetCurrentMethod().Name, "Error: " + ex.Message);
                }
                EventLog.WriteEntry(ex.Message);
            }
            if (Log != null) {
                Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, "Function Exit");
            }
        }

        /// <summary>
        /// Disabling both timers stops new Elapsed events; a run already in progress on a pool
        /// thread is not interrupted by this.
        /// </summary>
        protected override void OnStop() {
            ServiceExecute.Enabled = false;
            FailSafe.Enabled = false;
            Terminate = true;
        }

        /// <summary>
        /// Does one full update pass. A pass only proceeds once the sync service is stopped; it
        /// then fetches and runs setup files, syncs every directory listed in Sync.dat against the
        /// remote service, and finally restarts the sync service. Nearly every failure is caught
        /// and logged, and control then falls through to the restart block at the end.
        /// </summary>
        private void ServiceExecute_Elapsed(object sender, ElapsedEventArgs e) {

            ServiceController ctl = null;
            // Service name used both for the stop check here and for the restart at the end of the
            // method.
            string DataSyncService = @"DataSyncService";

            try {
                if (Log != null) {
                    Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Launching Update");
                }
                try {
                    ctl = new ServiceController(DataSyncService);

                    // In any state other than Stopped, a stop is requested and this run ends with
                    // the timer still enabled, so the next tick checks again. This return also
                    // skips the restart block at the end of the method.
                    if (ctl.Status != ServiceControllerStatus.Stopped) {
                        ctl.Stop();
                        ServiceExecute.Enabled = true;
                        return;
                    }
                    else {
                        // From here this timer is off. FailSafe auto-resets, so it turns this
                        // timer back on every 15 minutes until OnStop disables it.
                        ServiceExecute.Enabled = false;
                        FailSafe.Enabled = true;
                        // When set, this forces component files to be downloaded even if the
                        // destination already exists.
                        bool QuickPatch = false;
                        // Both settings are process-wide on ServicePointManager, so they also
                        // govern the WebClient and remote-service calls below. The callback
                        // accepts a certificate only when validation reported no errors.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        ServicePointManager.ServerCertificateValidationCallback = (request, certificate, chain, errors) =>
                                  { return errors == SslPolicyErrors.None; };
                        WebClient client = null;
                        // Folder under the common documents directory that holds Sync.dat and the
                        // template Apps.accdb; it is created if missing.
                        string myDocs = $@"{Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)}\Fabrikam\ESeries";

                        // The server name, service endpoints, update location and poll interval
                        // are overwritten with fixed values and written out on every run, so
                        // manual edits to these keys do not survive a run.
                        m_Settings.AutoWrite = true;
                        m_Settings.SetValue(@"Report Server", @"service-management.example");
                        m_Settings.SetValue(@"AppSync", @"https://service-management.example/Mobile/ApplicationServices/Apps.svc");
                        m_Settings.SetValue(@"SyncWith", @"https://service-management.example/Mobile/DataServices/DataServices.svc");
                        m_Settings.SetValue(@"UpdateLocation", @"https://service-management.example/Mobile/Updates");
                        m_Settings.SetValue(@"Poll Interval", 2);
                        m_Settings.Write();
                        // When this reachability check fails, everything below is skipped and only
                        // "Server Unreachable" is logged; the restart block at the end still runs.
                        if (Utils.CheckServer(@"service-management.example", 1000)) {
                            try {
                                bool AllSystemsGo = true;

                                if (!Directory.Exists(myDocs)) {
                                    Directory.CreateDirectory(myDocs);
                                }

                                // Scratch directory for downloads. It is deleted and recreated on
                                // each run because DownloadFile skips any file that already
                                // exists, so leftovers would otherwise be reused.
                                string RootPath = @"C:\Fabrikam\";

                                if (Log != null) {
                                    Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Flight this mission Control standby for go / no go");
                                }

                                if (Directory.Exists(RootPath)) {
                                    try {
                                        if (Log != null) {
                                            Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Recovery - Clearing Debris");
                                        }
                                        // The delete is recursive. A failure, such as a locked
                                        // file, is only logged, and the existing directory and
                                        // whatever it still holds are then reused.
                                        Directory.Delete(RootPath, true);
                                    } catch (Exception exx) {
                                        if (Log != null) {
                                            Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Recovery -Error: {exx.Message}");
                                        }
                                    }
                                }

                                if (!Directory.Exists(RootPath)) {
                                    Directory.CreateDirectory(RootPath);
                                    if (Log != null) {
                                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Recovery? GO");
                                    }
                                }
                                else {
                                    if (Log != null) {
                                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Recovery? GO");
                                    }
                                }

                                // The first file is run with /q /norestart and waited on. A failed
                                // download or run clears AllSystemsGo, but the remaining downloads
                                // are still attempted so that every failure gets logged.
                                if (DownloadFile($"{m_Settings.GetString(@"UpdateLocation")}/x64/DotNet472.exe", $"{RootPath}DotNet472.exe")) {
                                    if (Log != null) {
                                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Booster? GO");
                                    }
                                    if (RunProcess($"{RootPath}DotNet472.exe", "/q /norestart", true)) {
                                        if (Log != null) {
                                            Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Guidence? GO");
                                        }
                                    }
                                    else {
                                        if (Log != null) {
                                            Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Guidence? NO GO");
                                        }
                                        AllSystemsGo = false;
                                    }
                                }
                                else {
                                    if (Log != null) {
                                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Booster? NO GO");
                                    }
                                    AllSystemsGo = false;
                                }

                                // The second executable is only downloaded here; it is started
                                // later, without waiting, and only if every step succeeded.
                                if (DownloadFile($"{m_Settings.GetString(@"UpdateLocation")}/x64/Red5.exe", $"{RootPath}Red5.exe")) {
                                    if (Log != null) {
                                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Control? GO");
                                    }
                                }
                                else {
                                    if (Log != null) {
                                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Control? NO GO");
                                    }
                                    AllSystemsGo = false;
                                }


                                // This DLL is only downloaded into RootPath; a failure blocks the
                                // launch in the same way as the others.
                                if (DownloadFile($"{m_Settings.GetString(@"UpdateLocation")}/x64/System.IO.Compression.ZipFile.dll", $"{RootPath}System.IO.Compression.ZipFile.dll")) {
                                    if (Log != null) {
                                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Network? GO");
                                    }
                                }
                                else {
                                    if (Log != null) {
                                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Network? NO GO");
                                    }
                                    AllSystemsGo = false;
                                }

                                // Only when all three files are present and the first one ran is
                                // the second executable started. A successful start requests this
                                // service's stop through ServiceBase.Stop.
                                if (AllSystemsGo) {
                                    if (RunProcess($"{RootPath}Red5.exe", string.Empty, false)) {
                                        if (Log != null) {
                                            Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"CAPCOMM? GO");
                                            Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"CLEAR TO LAUNCH..... GODSPEED JOHN GLEN");
                                        }
                                        Stop();
                                    }
                                    else {
                                        if (Log != null) {
                                            Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"CAPCOMM? NO GO");
                                            Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"MISSION ABORT");
                                        }
                                    }
                                }
                                else {
                                    if (Log != null) {
                                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"MISSION ABORT");
                                    }
                                }
                            } catch (Exception ex) {
                                if (Log != null) {
                                    Log.Log(DateTime.Now, 0, @"Update Service", MethodBase.GetCurrentMethod().Name, $"Error Getting DataSyncService.exe Error: {ex.Message}");
                                }
                            }
                            finally {
                                // Records the attempt time whether or not the steps above
                                // succeeded.
                                m_Settings.SetValue(@"LastUpdate", DateTime.Now.ToString());
                                if (client != null) {
                                    client.Dispose();
                                }
                            }
                            // The template keeps the |DataDirectory| form so that each Sync.dat
                            // line can substitute its own directory; it is restored after the
                            // loop.
                            string TemplateConnectionString = AppsDB.ConnectionString;
                            AppServices.AppsClient Appsserver = null;

                            try {
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                ServicePointManager.ServerCertificateValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; };
                                // The endpoint address comes from the AppSync value written above.
                                // Abort in the finally releases the client whatever happened.
                                Appsserver = new AppServices.AppsClient();

                                Appsserver.Endpoint.Address = new EndpointAddress(m_Settings.GetString(@"AppSync"));
                                Appsserver.Open();
                                // Profiles are synced only when TestConnection returns true.
                                // Without Sync.dat nothing is synced, but old sync logs are still
                                // cleared.
                                if (Appsserver.TestConnection()) {
                                    if (File.Exists($"{myDocs}\\Sync.dat")) {
                                        // Each line is split on '|'. Field 0 is the first argument
                                        // to GetApps and GetAppProfile, and field 1 is the target
                                        // directory. For "A1|D:\Sites\North", GetApps receives
                                        // "A1" and the database opened is
                                        // D:\Sites\North\Apps.accdb. A line with no '|' throws,
                                        // which ends the whole sync for this run.
                                        foreach (string Line in File.ReadAllLines($"{myDocs}\\Sync.dat")) {
                                            string[] Parameters = Line.Split('|');
                                            // A new directory gets a copy of the template
                                            // Apps.accdb from myDocs; in an existing directory,
                                            // the database is used as it is.
                                            if (!Directory.Exists(Parameters[1])) {
                                                Directory.CreateDirectory(Parameters[1]);
                                                File.Copy($@"{myDocs}\Apps.accdb", $@"{Parameters[1]}\Apps.accdb", true);
                                            }

                                            // Reset before Replace, because the previous line
                                            // already replaced the placeholder; without it, every
                                            // line after the first would reopen the first
                                            // directory's database.
                                            AppsDB.ConnectionString = TemplateConnectionString;
                                            AppsDB.ConnectionString = AppsDB.ConnectionString.Replace(@"|DataDirectory|", Parameters[1]);

                                            // Loads all five tables from this directory's database
                                            // into the shared DS_Application, which starts empty
                                            // because of the Clear at the end of each line.
                                            DA_Application.Fill(DS_Application);
                                            DA_Components.Fill(DS_Application);
                                            DA_Groups.Fill(DS_Application);
                                            DA_Tiles.Fill(DS_Application);
                                            DA_ApplicationComponent.Fill(DS_Application);

                                            // Requests the server list in the current thread
                                            // culture's three-letter language name. Rows are
                                            // matched on ID: missing rows are added, and existing
                                            // ones are overwritten whole through ItemArray, so the
                                            // server table's column order must match the local
                                            // table's.
                                            DataSet Apps = Appsserver.GetApps(Parameters[0], Thread.CurrentThread.CurrentCulture.ThreeLetterISOLanguageName);

                                            foreach (DataRow appRow in Apps.Tables[@"Applications"].Rows) {
                                                DataRow LocalApp = DS_Application.Tables[@"Application"].Rows.Find(appRow[@"ID"].ToString());

                                                if (LocalApp == null) {
                                                    DS_Application.Application.Rows.Add(appRow.ItemArray);
                                                }
                                                else {
                                                    LocalApp.ItemArray = appRow.ItemArray;
                                                    LocalApp.EndEdit();
                                                }
                                            }

                                            // Iterates every local application, including ones
                                            // already in the database that the server did not
                                            // return this time, and fetches a profile for each.
                                            foreach (DataRow OneApp in DS_Application.Tables[@"Application"].Rows) {
                                                DataSet Appdata = Appsserver.GetAppProfile(Parameters[0], Thread.CurrentThread.CurrentCulture.ThreeLetterISOLanguageName, OneApp[@"ID"].ToString());

                                                // For app ID A1 under D:\Sites\North, this is
                                                // D:\Sites\North\A1.
                                                string AppPath = $"{Parameters[1]}\\{OneApp[@"ID"]}";

                                                // The subfolders, desktop shortcut, settings.config
                                                // and splash.png are set up only when AppPath is
                                                // first created; later runs do not refresh them.
                                                if (!Directory.Exists(AppPath)) {
                                                    Directory.CreateDirectory(AppPath);
                                                    Directory.CreateDirectory($"{AppPath}\\AppImages");
                                                    Directory.CreateDirectory($"{AppPath}\\Components");
                                                    Directory.CreateDirectory($"{AppPath}\\Data");
                                                    Directory.CreateDirectory($"{AppPath}\\Images");
                                                    Directory.CreateDirectory($"{AppPath}\\Reports");
                                                    // A fixed segment of the directory path is replaced
                                                    // with Desktop, and the file is named after the
                                                    // app's Icon value. The shortcut starts an
                                                    // executable in this service's base directory with
                                                    // the app ID as its argument.
                                                    string ShortcutPath = $"{Parameters[1].Replace(@"AppData\Local\Fabrikam\Panda Cub", "Desktop")}\\{OneApp[@"Icon"]}.lnk";
                                                    CreateShortcut($"{AppDomain.CurrentDomain.BaseDirectory}\\PandaCub.exe", ShortcutPath, AppDomain.CurrentDomain.BaseDirectory, OneApp[@"ID"].ToString(), true);
                                                    if (client == null) {
                                                        client = new WebClient();
                                                    }
                                                    if (!File.Exists($"{AppPath}\\settings.config")) {
                                                        string FilePath = $"{m_Settings.GetString(@"UpdateLocation")}/{OneApp[@"ID"]}.txt";
                                                        string Destpath = $"{AppPath}\\settings.config";
                                                        client.DownloadFile(FilePath, Destpath);
                                                    }
                                                    if (!File.Exists($"{AppPath}\\splash.png")) {
                                                        string FilePath = $"{m_Settings.GetString(@"UpdateLocation")}/{OneApp[@"ID"]}.png";
                                                        string Destpath = $"{AppPath}\\splash.png";
                                                        client.DownloadFile(FilePath, Destpath);
                                                    }
                                                }

                                                // On every pass, images older than seven days are
                                                // removed, whether or not the folder was just
                                                // created.
                                                ClearImages($"{AppPath}\\Images");
                                                // One WebClient is shared across all apps and lines,
                                                // and it is disposed only in the finally below.
                                                if (client == null) {
                                                    client = new WebClient();
                                                }

                                                // Components are merged on ID in the same
                                                // add-or-overwrite way. A link row keyed on (app ID,
                                                // component ID) is also added to
                                                // Application_Component when missing.
                                                foreach (DataRow CompRow in Appdata.Tables[@"Components"].Rows) {
                                                    DataRow Comp = DS_Application.Tables[@"Component"].Rows.Find(CompRow[@"ID"].ToString());
                                                    if (Comp == null) {
                                                        DS_Application.Component.Rows.Add(CompRow.ItemArray);
                                                    }
                                                    else {
                                                        Comp.ItemArray = CompRow.ItemArray;
                                                        Comp.EndEdit();
                                                    }
                                                    Comp = DS_Application.Tables[@"Application_Component"].Rows.Find(new object[] { OneApp[@"ID"].ToString(), CompRow[@"ID"].ToString() });
                                                    if (Comp == null) {
                                                        DS_Application.Application_Component.AddApplication_ComponentRow(OneApp[@"ID"].ToString(), CompRow[@"ID"].ToString());
                                                    }
                                                    string FilePath = string.Empty;
                                                    string Destpath = string.Empty;
                                                    bool HasConfig = false;

                                                    // Type picks the server folder and local subfolder:
                                                    // 1 fetches ID.dll into Components, 10 fetches ID
                                                    // into Data, and 90 fetches ID into Reports. Any
                                                    // other type downloads no file, though its icon
                                                    // still is. A non-numeric Type makes int.Parse
                                                    // throw, which ends the sync.
                                                    switch (int.Parse(CompRow[@"Type"].ToString())) {
                                                        case 1:   // DLL
                                                            FilePath = $"{m_Settings.GetString(@"UpdateLocation")}/Components/{CompRow[@"ID"]}.dll";
                                                            Destpath = $"{AppPath}\\Components\\{CompRow[@"ID"]}.dll";
                                                            break;

                                                        case 10:    // DAL
                                                            FilePath = $"{m_Settings.GetString(@"UpdateLocation")}/Data/{CompRow[@"ID"]}";
                                                            Destpath = $"{AppPath}\\Data\\{CompRow[@"ID"]}";
                                                            break;

                                                        case 90: // Report
                                                            FilePath = $"{m_Settings.GetString(@"UpdateLocation")}/Reports/{CompRow[@"ID"]}";
                                                            Destpath = $"{AppPath}\\Reports\\{CompRow[@"ID"]}";
                                                            break;

                                                        default:
                                                            break;
                                                    }

                                                    if (FilePath != string.Empty) {
                                                        if (HasConfig) {
                                                            File.Copy($"{AppPath}\\Data\\{CompRow[@"ID"]}", $"{AppPath}\\Data\\{CompRow[@"ID"]}bck", true);
                                                        }
                                                        // An existing file is replaced only when QuickPatch
                                                        // is set; otherwise it is downloaded only when
                                                        // missing.
                                                        if (!File.Exists(Destpath) | QuickPatch) {
                                                            Log.Log(DateTime.Now, 1, GetType().Name, MethodBase.GetCurrentMethod().Name, $"File Not Found: {Destpath} Quick Patch : {QuickPatch} File Exists:{File.Exists(Destpath)}");
                                                            client.DownloadFile(FilePath, Destpath);
                                                        }
                                                    }

                                                    // The icon is fetched for every component regardless
                                                    // of type and is skipped when already present.
                                                    FilePath = $"{m_Settings.GetString(@"UpdateLocation")}/AppImages/{CompRow["Icon"]}";
                                                    Destpath = $"{AppPath}\\AppImages\\{CompRow["Icon"]}";
                                                    if (!File.Exists(Destpath)) {
                                                        client.DownloadFile(FilePath, Destpath);
                                                    }
                                                }

                                                // Groups are merged on ID in the same
                                                // add-or-overwrite way.
                                                foreach (DataRow GroupRow in Appdata.Tables[@"Groups"].Rows) {
                                                    DataRow Group = DS_Application.Tables[@"Application_Group"].Rows.Find(GroupRow[@"ID"].ToString());
                                                    if (Group == null) {
                                                        DS_Application.Application_Group.Rows.Add(GroupRow.ItemArray);
                                                    }
                                                    else {
                                                        Group.ItemArray = GroupRow.ItemArray;
                                                        GroupRow.EndEdit();
                                                    }
                                                }
                                                // If the tile keyed 2009 is present, it is removed
                                                // from the local table before the server tiles are
                                                // merged.
                                                DataRow OneRow = DS_Application.Tables[@"Application_Group_Tile"].Rows.Find(2009);
                                                if (OneRow != null) {
                                                    OneRow.Delete();
                                                    OneRow.EndEdit();
                                                }

                                                // Tiles are merged on ID, and each tile's icon is
                                                // downloaded into AppImages when missing.
                                                foreach (DataRow TileRow in Appdata.Tables[@"Tiles"].Rows) {
                                                    DataRow Tile = DS_Application.Tables[@"Application_Group_Tile"].Rows.Find(TileRow[@"ID"].ToString());
                                                    if (Tile == null) {
                                                        DS_Application.Application_Group_Tile.Rows.Add(TileRow.ItemArray);
                                                    }
                                                    else {
                                                        Tile.ItemArray = TileRow.ItemArray;
                                                        TileRow.EndEdit();
                                                    }
                                                    string FilePath = $"{m_Settings.GetString(@"UpdateLocation")}/AppImages/{TileRow["Icon"]}";
                                                    string Destpath = $"{AppPath}\\AppImages\\{TileRow["Icon"]}";
                                                    if (!File.Exists(Destpath)) {
                                                        client.DownloadFile(FilePath, Destpath);
                                                    }
                                                }

                                                // Compacting replaces the .accdb files in Data, so
                                                // it runs only when no process with this name is
                                                // running; otherwise it is logged and skipped.
                                                if (Process.GetProcessesByName(@"PandaCub").Length == 0) {
                                                    CompactRepair($"{AppPath}\\Data");
                                                }
                                                else {
                                                    Log.Log(DateTime.Now, 1, GetType().Name, MethodBase.GetCurrentMethod().Name, $"PandaCub is running Compact and Repair Skipped");
                                                }

                                            }
                                            // Writes back in parent-first order: applications and
                                            // components before the links between them, and groups
                                            // before tiles. Each adapter issues INSERT, UPDATE or
                                            // DELETE according to the row states set by the merges
                                            // above.
                                            DA_Application.Update(DS_Application);
                                            DA_Components.Update(DS_Application);
                                            DA_ApplicationComponent.Update(DS_Application);
                                            DA_Groups.Update(DS_Application);
                                            DA_Tiles.Update(DS_Application);
                                            // Emptying the dataset means the next line's database
                                            // is filled fresh, so rows from one directory are
                                            // never written into another.
                                            DS_Application.Clear();
                                        }
                                        AppsDB.ConnectionString = TemplateConnectionString;
                                    }
                                    Clearlogs();
                                }
                            } catch (Exception ex) {
                                if (Log != null) {
                                    Log.Log(DateTime.Now, 0, @"Update Service", MethodBase.GetCurrentMethod().Name, $"Error Updating App Profiles Error: {ex.Message}");
                                }
                            }
                            finally {
                                if (Appsserver != null) {
                                    // Abort releases the client without a graceful close, so it
                                    // also works when the channel is faulted.
                                    Appsserver.Abort();
                                }
                                if (client != null) {
                                    client.Dispose();
                                }
                            }
                        }
                        else {
                            if (Log != null) {
                                Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Server Unreachable");
                            }
                        }
                    }
                } catch (Exception ex) {
                    // Catches failures in the sync-service status check, the stop request, and
                    // anything not caught by the inner blocks.
                    if (Log != null) {
                        Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Update Error: {ex.Message}");
                    }
                }
                finally {
                    if (ctl != null) {
                        ctl.Close();
                        ctl.Dispose();
                    }
                }
            } catch (Exception ex) {
                if (Log != null) {
                    Log.Log(DateTime.Now, 4, GetType().Name, MethodBase.GetCurrentMethod().Name, "Error: " + ex.Message);
                }
            }

            // Reached on every path except the early return above. It starts the sync service and
            // waits 20 s. If the service is then running, this service stops; otherwise
            // ServiceExecute is re-enabled to try again. An exception is only logged, and the
            // timers are left as they were.
            try {
                ctl = new ServiceController(DataSyncService);
                ctl.Start();
                Thread.Sleep(20000);
                if (ctl.Status == ServiceControllerStatus.Running) {
                    Stop();

                } else {
                    ServiceExecute.Enabled = true;
                }
            } catch (Exception ex1) {
                if (Log != null) {
                    Log.Log(DateTime.Now, 4, GetType().Name, MethodBase.GetCurrentMethod().Name, $"DataSync Restart Error: {ex1.Message}");
                }
            }
            finally {
                if (ctl != null) {
                    ctl.Close();
                    ctl.Dispose();
                }
            }

            
        }

        /// <summary>
        /// When create is true, builds a shell shortcut through the Windows Script Host COM object:
        /// the icon is the first one in the target file (",0"), the argument is the application ID,
        /// and window style 3 is the WshShortcut value for maximized. When create is false, the
        /// shortcut file is deleted if present. Errors in either branch are swallowed without
        /// logging.
        /// </summary>
        private void CreateShortcut(string shortcutTarget, string shortcutPathName, string WorkingDir, string Application, bool create) {
            if (create) {
                try {
                    IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                    IWshRuntimeLibrary.WshShortcut link = shell.CreateShortcut(shortcutPathName) as IWshRuntimeLibrary.WshShortcut;
                    link.TargetPath = shortcutTarget;
                    link.IconLocation = shortcutTarget + @",0";
                    link.WorkingDirectory = WorkingDir;
                    link.Arguments = Application;
                    link.WindowStyle = 0x3;
                    link.Save();
                } catch (Exception) {
                }
            }
            else {
                try {
                    if (File.Exists(shortcutPathName)) {
                        File.Delete(shortcutPathName);
                    }
                } catch (Exception) {
                }
            }
        }

        /// <summary>
        /// For each .accdb in DataPath, compacts it into a sibling .tmp, deletes the original, and
        /// renames the .tmp into its place. For example, Data\Stock.accdb becomes Data\Stock.tmp
        /// and then Data\Stock.accdb again. One try surrounds the loop, so the first error is
        /// logged and the remaining databases are left untouched.
        /// </summary>
        private void CompactRepair(string DataPath) {
            try {
                foreach (string Database in Directory.GetFiles(DataPath, @"*.accdb")) {
                    string Compacted = Path.ChangeExtension(Database, @".tmp");
                    new Microsoft.Office.Interop.Access.Dao.DBEngine().CompactDatabase(Database, Compacted);
                    File.Delete(Database);
                    File.Move(Compacted, Database);
                }
            } catch (Exception ex) {
                if (Log != null) {
                    Log.Log(DateTime.Now, 4, GetType().Name, @"CompactRepair", $"Compact and Repair Error: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Deletes *.sil files in SyncLogs under the base directory whose creation time is more
        /// than seven days before now, using UTC for both sides. A missing folder throws and is
        /// only logged.
        /// </summary>
        private void Clearlogs() {
            try {
                DirectoryInfo dir = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SyncLogs"));
                FileInfo[] files = dir.GetFiles(@"*.sil");

                foreach (FileInfo file in files) {
                    if (DateTime.UtcNow - file.CreationTimeUtc > TimeSpan.FromDays(7)) {
                        file.Delete();
                    }
                }
            } catch (Exception ex) {
                if (Log != null) {
                    Log.Log(DateTime.Now, 4, GetType().Name, @"Clearlogs", $"Clear logs Error: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Deletes every file in the given folder created more than seven days ago. Errors are
        /// logged, labelled with the Clearlogs method name.
        /// </summary>
        private void ClearImages(string Path) {
            try {
                DirectoryInfo dir = new DirectoryInfo(Path);
                FileInfo[] files = dir.GetFiles(@"*.*");
                foreach (FileInfo file in files) {
                    if (DateTime.UtcNow - file.CreationTimeUtc > TimeSpan.FromDays(7)) {
                        file.Delete();
                    }
                }
            } catch (Exception ex) {
                if (Log != null) {
                    Log.Log(DateTime.Now, 4, GetType().Name, @"Clearlogs", $"Clear Images Error: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Fires every 15 minutes once armed by the handler, and turns ServiceExecute back on so
        /// that a run which ended without stopping the service is retried.
        /// </summary>
        private void FailSafe_Elapsed(object sender, ElapsedEventArgs e) {
            if (Log != null) {
                Log.Log(DateTime.Now, 4, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Fail Safe State Entered Restarting Update....");
            }
            ServiceExecute.Enabled = true;
        }

        /// <summary>
        /// Returns true only when Dest exists afterwards. The download is skipped when the Report
        /// Server check fails or when Dest already exists, so a file left from an earlier run also
        /// counts as success. Failures are logged and give false.
        /// </summary>
        private bool DownloadFile(string Source, string Dest) {
            bool Result = false;

            WebClient client = null;

            try {
                if (Utils.CheckServer(m_Settings.GetString(@"Report Server"), 1000)) {
                    client = new WebClient();

                    if (!File.Exists(Dest)) {
                        client.DownloadFile(Source, Dest);
                    }

                    if (File.Exists(Dest)) {
                        Result = true;
                    }

                } 
            } catch (Exception exx) {
                if (Log != null) {
                    Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, $"Download Error: {exx.Message}");
                }
            }
            finally {
                if (client != null) {
                    client.Dispose();
                }
            }
            return Result;
        }

        /// <summary>
        /// Starts ProcessName through the shell with Params and, when wait is true, polls until it
        /// exits or the time budget runs out.
        /// </summary>
        private bool RunProcess(string ProcessName, string Params, bool wait) {
            bool Ok = true;

            string Message = string.Empty;

            try {
                Message = $"Starting Process: {ProcessName}";
                if (Log != null) {
                    Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, Message);
                }

                // 6000000 ms is 100 minutes, counted down by 100 ms on each poll.
                int WaitTime = 6000000;

                Process ConfigProcess = new Process();
                ConfigProcess.StartInfo.UseShellExecute = true;
                ConfigProcess.StartInfo.FileName = ProcessName;
                ConfigProcess.StartInfo.RedirectStandardInput = false;
                ConfigProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                ConfigProcess.StartInfo.Arguments = Params;
                Message = $"Attempting to Restore Start Process.....";
                if (Log != null) {
                    Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, Message);
                }
                if (ConfigProcess.Start()) {
                    // When wait is false the loop never runs, so WaitTime stays positive, nothing
                    // is killed, and a successful start returns true at once.
                    while (!ConfigProcess.HasExited & WaitTime > 0 & wait) {
                        ConfigProcess.Refresh();
                        Thread.Sleep(100);
                        WaitTime -= 100;
                    }


                    // After a timeout the process is killed but Ok stays true; only a Start that
                    // returns false or an exception gives false.
                    if (WaitTime <= 0) {
                        ConfigProcess.Kill();
                        Message = $"Processed Timed Out.... Results unclear";
                        if (Log != null) {
                            Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, Message);
                        }
                    }
                }
                else {
                    Ok = false;
                }
                ConfigProcess.Dispose();
            } catch (Exception Ex) {
                Message = $"Run Process..... Failed! - General Error: {Ex.Message}";
                if (Log != null) {
                    Log.Log(DateTime.Now, 0, GetType().Name, MethodBase.GetCurrentMethod().Name, Message);
                }
                Ok = false;
            }
            return Ok;
        }
    }
}
