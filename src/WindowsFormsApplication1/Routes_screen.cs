using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvatra.Types;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Report of the waypoints as routes of ten waypoints each: the device record area holds
    /// 100 waypoints, 10 routes of 10. One read-only grid per route, kept in RouteGridHolder.
    /// </summary>
    public class Routes_screen : Form
    {
        private System.ComponentModel.IContainer components;
        private const int waypoints_per_route = 10;
        private RouteGridHolder route_holder = new RouteGridHolder();

        public Routes_screen(BindingSource waypoints, string language)
        {
            this.InitializeComponent();
            string[] headers;
            // Select language of the browsed text
            if (language == "Francais")
            {
                this.Text = "Rapport des waypoints et des routes";
                headers = new string[] { "Numéro", "Nom", "Latitude", "Longitude" };
            }
            else
            {
                this.Text = "Waypoints and routes report";
                headers = new string[] { "Number", "Name", "Latitude", "Longitude" };
            }

            int number_of_routes = (waypoints.Count + waypoints_per_route - 1) / waypoints_per_route;
            route_holder.route_gridviews = new DataGridView[number_of_routes];
            for (int route = 0; route < number_of_routes; route++)
            {
                DataGridView grid = new DataGridView();
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.ReadOnly = true;
                grid.RowHeadersVisible = false;
                grid.Dock = DockStyle.Fill;
                grid.Name = "dataGridViewRoute" + (route + 1);
                foreach (string header in headers)
                    grid.Columns.Add(header, header);
                for (int i = route * waypoints_per_route; i < waypoints.Count && i < (route + 1) * waypoints_per_route; i++)
                {
                    Waypoint wp = waypoints[i] as Waypoint;
                    grid.Rows.Add(wp.Wp_number, wp.Wp_Name, wp.Wp_Latitude, wp.Wp_Longitude);
                }
                GroupBox box = new GroupBox();
                box.Size = new System.Drawing.Size(420, 290);
                box.Text = "Route " + (route + 1);
                box.Controls.Add(grid);
                this.flowLayoutPanelRoutes.Controls.Add(box);
                route_holder.route_gridviews[route] = grid;
            }
        }

        // The main window opens one report at a time; closing it allows the next one.
        private void Routes_screen_closed(object sender, FormClosedEventArgs e)
        {
            Main.Routes_screen_is_displayed = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanelRoutes = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanelRoutes
            // 
            this.flowLayoutPanelRoutes.AutoScroll = true;
            this.flowLayoutPanelRoutes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelRoutes.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelRoutes.Name = "flowLayoutPanelRoutes";
            this.flowLayoutPanelRoutes.Size = new System.Drawing.Size(880, 600);
            this.flowLayoutPanelRoutes.TabIndex = 0;
            // 
            // Routes_screen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 600);
            this.Controls.Add(this.flowLayoutPanelRoutes);
            this.Name = "Routes_screen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Waypoints and routes report";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Routes_screen_closed);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRoutes;
    }
}
