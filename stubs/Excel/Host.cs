// Stand-in for Excel itself: a small host program that does Excel's part for an add-in and no more.
// It opens one worksheet whose cells come from a CSV file, shows it in a grid, loads the add-in's
// assembly, creates its [StartupObject] class, runs its start-up, shows its ribbon's buttons and
// shuts it down when the window closes.
//   mono Excel.exe <add-in assembly> <sheet.csv>
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Microsoft.VisualStudio.Tools.Office;
using Excel = Microsoft.Office.Interop.Excel;

namespace Microsoft.Office
{
    public class ExcelWindow : Form, IServiceProvider
    {
        private readonly Excel.Application application;
        private readonly IEntryPoint addIn;

        public ExcelWindow(string addInPath, string csvPath)
        {
            Text = "Excel - " + Path.GetFileName(csvPath);
            Size = new System.Drawing.Size(900, 600);
            application = new Excel.Application(new Excel.Worksheet(ReadSheet(csvPath)));

            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.DataSource = ((Excel.Worksheet)application.ActiveSheet).Cells;
            Controls.Add(grid);

            FlowLayoutPanel ribbon = new FlowLayoutPanel();
            ribbon.Dock = DockStyle.Top;
            ribbon.AutoSize = true;
            Controls.Add(ribbon);

            Type startup = null;
            foreach (Type type in Assembly.LoadFrom(addInPath).GetTypes())
            {
                if (type.IsDefined(typeof(StartupObjectAttribute), false))
                    startup = type;
            }
            addIn = (IEntryPoint)Activator.CreateInstance(startup);
            addIn.Initialize(this);
            addIn.InitializeDataBindings();
            addIn.FinishInitialization();

            foreach (OfficeRibbon officeRibbon in ((IOfficeEntryPoint)addIn).CreateRibbonObjects())
                foreach (RibbonTab tab in officeRibbon.Tabs)
                    foreach (RibbonGroup group in tab.Groups)
                        foreach (RibbonControl control in group.Items)
                        {
                            RibbonButton ribbonButton = control as RibbonButton;
                            if (ribbonButton == null)
                                continue;
                            Button button = new Button();
                            button.Text = ribbonButton.Label;
                            button.AutoSize = true;
                            button.Click += delegate { ribbonButton.PerformClick(); };
                            ribbon.Controls.Add(button);
                        }
        }

        // Columns A to Z, a row of the sheet for each line of the file.
        private static DataTable ReadSheet(string csvPath)
        {
            DataTable cells = new DataTable("Sheet1");
            for (char column = 'A'; column <= 'Z'; column++)
                cells.Columns.Add(column.ToString(), typeof(string));
            foreach (string line in File.ReadAllLines(csvPath))
            {
                DataRow row = cells.NewRow();
                string[] values = line.Split(',');
                for (int i = 0; i < values.Length && i < cells.Columns.Count; i++)
                    row[i] = values[i];
                cells.Rows.Add(row);
            }
            return cells;
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(Excel.Application) ? application : null;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            addIn.OnShutdown();
            base.OnFormClosed(e);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            // Like Excel, the host keeps running when an add-in's screen throws.
            Application.ThreadException += (sender, e) => Console.Error.WriteLine(e.Exception.Message);
            Application.EnableVisualStyles();
            Application.Run(new ExcelWindow(Path.GetFullPath(args[0]), args[1]));
        }
    }
}
