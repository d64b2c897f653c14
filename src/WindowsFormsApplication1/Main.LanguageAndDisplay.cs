/*
 * Keeps the main form's visible text in step with the chosen interface language and updates status
 * controls from any thread. Switch_to_Language rewrites captions, tooltips and drop-down lists for
 * French or English. It saves each list's selected index before clearing the list and restores it
 * after refilling, so user settings survive the switch. Several labels double as state: their
 * current text, in either language, decides what the connection setters write next, and
 * param_user.language must be set before those setters run so they translate correctly. The Set_
 * helpers marshal onto the UI thread with Invoke, and flag_upgrade_button builds a CRC-protected
 * frame for the serial port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using Lorvatra.Types;

namespace WindowsFormsApplication1
{
    public partial class Main : Form
    {
        /// <summary>
        /// Rebuilds every language-dependent caption, tooltip and list on the form for one of two
        /// languages. Only the exact string "Francais" selects French; any other value, null
        /// included, falls through to English and stores "English" in param_user.language. Both
        /// branches build lists of the same length in the same order, which is what lets the saved
        /// SelectedIndex values be reapplied. A list shorter than a saved index would make that
        /// assignment throw ArgumentOutOfRangeException.
        /// </summary>
        private void Switch_to_Language(string language)
        {
            // timer3_active is held false for the whole rebuild and set back to true as the last
            // step, so anything that checks it sees the switch as in progress while lists are
            // cleared and refilled.
            timer3_active = false;
            // The timezone text comes straight from the user settings and is the same in both
            // languages, so it is set once before branching.
            timezonecomboBox.Text = param_user.timezone;

            // Items.Clear resets a ComboBox's SelectedIndex to -1, so each list's index is copied
            // into these locals first and written back after refilling. A saved -1 simply restores
            // "no selection".
            int comboBoxSelectednumber;
            int comboBoxSelectednumber2;
            int comboBoxSelectednumber3;
            int comboBoxSelectednumber4;

            if (language == "Francais")
            {
                // The language is stored before Set_Connected_Device_ID_Label4 is called below,
                // because that method reads param_user.language to choose the French wording.
                param_user.language = "Francais";

                label5.Visible = false;
                label6.Visible = true;

                // Both English states are routed through the setter with "Disconnected". Traced
                // with French now active: a label showing "Disconnected" becomes "Déconnecté" in
                // red. A label showing "Please update" triggers the setter's label-text check and
                // becomes "Mettre à jour", also in red. Any other label text, such as a device ID,
                // is left untouched.
                if (Device_upgrade_label4.Text == "Disconnected")
                {
                    Set_Connected_Device_ID_Label4("Disconnected");
                }
                if (Device_upgrade_label4.Text == "Please update")
                {
                    Set_Connected_Device_ID_Label4("Disconnected");
                }

                dataGridViewTextBoxColumn2.HeaderText = "  Nom du waypoint";

                // Tab captions are set by position, so these indices rely on the five tab pages
                // staying in this order; a control with fewer than five pages would throw here.
                tabControl.TabPages[0].Text = "Waypoints";
                tabControl.TabPages[1].Text = "Données GPS";
                tabControl.TabPages[2].Text = "Paramètres NS-START.Pro";
                tabControl.TabPages[3].Text = "Mise à jour du produit";
                tabControl.TabPages[4].Text = "Enregistrement & A propos";

                GPS_readdevice_button.Text = "Extraire les données GPS du NS-START.Pro";
                GPS_erasedevice_button.Text = "Effacer les données GPS dans le NS-START.Pro";
                GPS_openfile_button.Text = "Ouvrir un fichier";
                GPS_savetofile_button.Text = "Sauver un fichier";
                GPS_print_button.Text = "Imprimer";
                GPS_exportgoogle_button.Text = "Exporter";
                WP_readfromdevice_button.Text = "Extraire les Waypoints du NS-START.Pro";
                WP_save_to_device_button.Text = "Sauver les Waypoints dans le NS-START.Pro";
                WP_erase_WP_from_device_button.Text = "Effacer les Waypoints dans le NS-START.Pro";
                WP_openfile_button.Text = "Ouvrir/Importer fichier";
                WP_savetofile_button.Text = "Sauver/Exporter fichier";
                WP_print_button.Text = "Imprimer";
                Timezone_label.Text = "Fuseau horaire";
                Altitude_label.Text = "Altitude";
                Distance_label.Text = "Distance";

                // Only the two exact English texts are translated; any other content of the USB
                // label stays as it is. Passing "Connecté" also turns the label lime and shows the
                // antenna picture.
                if (labelUSB_connectivity.Text == "Disconnected")
                { Set_Text_labelUSB_connectivity("Déconnecté"); }
                if (labelUSB_connectivity.Text == "Connected")
                { Set_Text_labelUSB_connectivity("Connecté"); }
                label1.Text = "Bluetooth";

                dataGridViewTextBoxColumn6.HeaderText = "Nom du Waypoint";
                // These assignments give the raw stored unit text. The switches below override it
                // with the French wording when the stored value is one of the known French or
                // English names, and leave it unchanged otherwise.
                altitudecomboBox.Text = param_user.altitude;
                distancecomboBox.Text = param_user.distance;
                toolTip1.SetToolTip(Timezone_label, "Sélection de votre fuseau horaire pour la synchronisation de l'heure GPS UTC");
                toolTip1.SetToolTip(Distance_label, "Sélection de l'unité à afficher pour les données GPS");
                toolTip1.SetToolTip(Altitude_label, "Sélection de l'unité à afficher pour les données GPS");
                dataGridViewTextBoxColumn6.ToolTipText = "Max 3 caractères";
                dataGridViewTextBoxColumn8.ToolTipText = "Degrés minutes décimales, ex: S12°34.567'";
                dataGridViewTextBoxColumn7.ToolTipText = "Degrés minutes décimales, ex: E123°45.678'";

                button13.Text = "Chargement fichier pour mise à jour";
                Device_upgrade_label3.Text = "VELAMARE NS-START.Pro";
                // Matching both spellings lets a value saved while either language was active map
                // to the French entry; a stored "Feet", for example, shows as "Pieds".
                switch (param_user.altitude)
                {
                    case "Mètres":
                    case "Meters":
                        altitudecomboBox.Text = "Mètres"; //must be sync with item_altitude_french
                        break;
                    case "Pieds":
                    case "Feet":
                        altitudecomboBox.Text = "Pieds"; //must be sync with item_altitude_french
                        break;
                }
                switch (param_user.distance)
                {
                    case "Mètres":
                    case "Meters":
                        distancecomboBox.Text = "Mètres"; //must be sync with item_distance_french
                        break;
                    case "Miles Nautiques":
                    case "Nautical Miles":
                        distancecomboBox.Text = "Miles Nautiques"; //must be sync with item_distance_french
                        break;
                }
                // The offset list is regenerated rather than relabelled because the unit suffix is
                // part of each entry. French uses the singular "mètre" below 2 and "mètres" from 2
                // upward.
                comboBoxSelectednumber = comboBoxSLDOffset.SelectedIndex;
                comboBoxSLDOffset.Items.Clear();
                labelSLD.Text = "Offset pour la distance à la ligne";
                // Adding 0.1f repeatedly accumulates binary rounding error, so each value is
                // rounded to one decimal before it is shown. After three additions, for example, i
                // holds about 0.30000001 and shows as 0.3. Concatenating a double with a string
                // uses the current culture, so the decimal separator may be a comma.
                for (float i = 0; i < 2; i += 0.1f)
                {
                    comboBoxSLDOffset.Items.Add(Math.Round((double)i, 1) + " mètre");
                }
                // The second loop carries on from 2 in the same 0.1 steps. Both loops are repeated
                // unchanged in the English branch, so a given index picks the same distance after
                // a switch and only the suffix text differs.
                for (float i = 2; i <= 20.1; i += 0.1f)
                {
                    comboBoxSLDOffset.Items.Add(Math.Round((double)i, 1) + " mètres");
                }
                comboBoxSLDOffset.SelectedIndex = comboBoxSelectednumber;
                toolTip1.SetToolTip(labelSLD, "Correspond à la distance entre l’avant du bateau et le NS-START.Pro");
                toolTip1.SetToolTip(comboBoxSLDOffset, "Correspond à la distance entre l’avant du bateau et le NS-START.Pro");

                comboBoxSelectednumber = comboBoxCOG_Sensitivity.SelectedIndex;
                comboBoxCOG_Sensitivity.Items.Clear();
                labelCOG_Sensitivity.Text = "Sensibilité du cap GPS";
                // Three entries, with index 0 the lowest sensitivity and 2 the highest; the
                // English list keeps this order so the restored index keeps its meaning.
                string[] items_COG_sensitivity = new string[] { "Lo: Sensibilité faible", "Med: Sensibilité moyenne", "Hi: Sensibilité élevée" };
                comboBoxCOG_Sensitivity.Items.AddRange(items_COG_sensitivity);
                comboBoxCOG_Sensitivity.SelectedIndex = comboBoxSelectednumber;
                toolTip1.SetToolTip(labelCOG_Sensitivity, "Permet le réglage de la sensibilité de l'affichage du cap GPS");
                toolTip1.SetToolTip(comboBoxCOG_Sensitivity, "Permet le réglage de la sensibilité de l'affichage du cap GPS");

                // Same three-entry layout and save-clear-refill-restore sequence as the heading
                // sensitivity list above.
                comboBoxSelectednumber = comboBoxSpeedSensitivity.SelectedIndex;
                comboBoxSpeedSensitivity.Items.Clear();
                labelSPE_Sensitivity.Text = "Sensibilité vitesse";
                string[] items_speed_sensitivity = new string[] { "Lo: Sensibilité faible", "Med: Sensibilité moyenne", "Hi: Sensibilité élevée" };
                comboBoxSpeedSensitivity.Items.AddRange(items_speed_sensitivity);
                comboBoxSpeedSensitivity.SelectedIndex = comboBoxSelectednumber;
                toolTip1.SetToolTip(labelSPE_Sensitivity, "Permet le réglage de la sensibilité de l'affichage de la vitesse");
                toolTip1.SetToolTip(comboBoxSpeedSensitivity, "Permet le réglage de la sensibilité de l'affichage de la vitesse");

                comboBoxSelectednumber = comboBoxSpeedAverageTime.SelectedIndex;
                comboBoxSpeedAverageTime.Items.Clear();
                labelSpeedAverage.Text = "Temps pour le calcul de la vitesse maximum";
                toolTip1.SetToolTip(comboBoxSpeedAverageTime, "Sélection du temps pour le calcul de la vitesse maximum moyenne affichée dans l'écran information");
                // Eight entries where index k means k + 3 seconds; index 2, for example, is "5
                // secondes".
                string[] items_speed_average_time = new string[] { "3 secondes", "4 secondes", "5 secondes", "6 secondes", "7 secondes", "8 secondes", "9 secondes", "10 secondes" };
                comboBoxSpeedAverageTime.Items.AddRange(items_speed_average_time);
                comboBoxSpeedAverageTime.SelectedIndex = comboBoxSelectednumber;
                toolTip1.SetToolTip(labelSpeedAverage, "Sélection du temps pour le calcul de la vitesse maximum moyenne affichée dans l'écran information");
                toolTip1.SetToolTip(comboBoxSpeedAverageTime, "Sélection du temps pour le calcul de la vitesse maximum moyenne affichée dans l'écran information");

                // All four display-time indices are captured before any box is cleared, because
                // all four boxes are refilled from one shared array below.
                comboBoxSelectednumber = comboBoxWPheading.SelectedIndex;
                comboBoxSelectednumber2 = comboBoxWPspeed.SelectedIndex;
                comboBoxSelectednumber3 = comboBoxWPdistance.SelectedIndex;
                comboBoxSelectednumber4 = comboBoxWPDiffheading.SelectedIndex;
                comboBoxWPheading.Items.Clear();
                comboBoxWPspeed.Items.Clear();
                comboBoxWPdistance.Items.Clear();
                comboBoxWPDiffheading.Items.Clear();
                groupBoxWP.Text = "Menu Waypoint : durées d'affichage";
                // One array fills all four boxes. AddRange adds the entries to each box's own item
                // collection, so the four selections stay independent. Index 0 is "OFF" and index
                // k is k seconds; the group tooltip notes that setting all four to OFF turns
                // Waypoint mode off.
                string[] items_display_time = new string[] { "OFF", "1 sec", "2 sec", "3 sec", "4 sec", "5 sec", "6 sec", "7 sec", "8 sec", "9 sec", "10 sec" };
                comboBoxWPheading.Items.AddRange(items_display_time);
                comboBoxWPspeed.Items.AddRange(items_display_time);
                comboBoxWPdistance.Items.AddRange(items_display_time);
                comboBoxWPDiffheading.Items.AddRange(items_display_time);
                comboBoxWPheading.SelectedIndex = comboBoxSelectednumber;
                comboBoxWPspeed.SelectedIndex = comboBoxSelectednumber2;
                comboBoxWPdistance.SelectedIndex = comboBoxSelectednumber3;
                comboBoxWPDiffheading.SelectedIndex = comboBoxSelectednumber4;
                labelHeading.Text = "Cap";
                labelDiffHeading.Text = "Diff. Cap";
                labelSpeed.Text = "Vitesse";
                labelDistance.Text = "Distance";
                toolTip1.SetToolTip(groupBoxWP, "Si toutes les durées selectionées sont nulles, le mode Waypoint est désactivé");
                toolTip1.SetToolTip(comboBoxWPheading, "Durée d'affichage du cap vers le point GPS cible en mode Waypoint");
                toolTip1.SetToolTip(comboBoxWPDiffheading, "Durée d'affichage de la différence de cap vers le point GPS cible en mode Waypoint");
                toolTip1.SetToolTip(comboBoxWPspeed, "Durée d'affichage de la vitesse de rapprochement vers le point GPS cible en mode Waypoint");
                toolTip1.SetToolTip(comboBoxWPdistance, "Durée d'affichage de la distance vers le point GPS cible en mode Waypoint");
                toolTip1.SetToolTip(labelHeading, "Durée d'affichage du cap vers le point GPS cible en mode Waypoint");
                toolTip1.SetToolTip(labelDiffHeading, "Durée d'affichage de la différence de cap vers le point GPS cible en mode Waypoint");
                toolTip1.SetToolTip(labelSpeed, "Durée d'affichage de la vitesse de rapprochement vers le point GPS cible en mode Waypoint");
                toolTip1.SetToolTip(labelDistance, "Durée d'affichage de la distance vers le point GPS cible en mode Waypoint");

                comboBoxSelectednumber = comboBoxLoggerGPS.SelectedIndex;
                comboBoxLoggerGPS.Items.Clear();
                labelLoggerGPS.Text = "Trace GPS : temps entre chaque point et déclenchement";
                // Entries run from 1 sec up to 30 sec. Index i therefore means i+1
                // seconds.
                for (int i = 1; i <= 30; i++)
                    comboBoxLoggerGPS.Items.Add(i + " sec");
                // Restoring the saved index keeps the chosen logging interval. With 30 entries,
                // valid indices run from 0 to 29.
                comboBoxLoggerGPS.SelectedIndex = comboBoxSelectednumber;

                toolTip1.SetToolTip(labelLoggerGPS, "Permet de définir le temps entre chaque point GPS et la condition de déclenchement de l'enregistrement");
                toolTip1.SetToolTip(comboBoxLoggerGPS, "Permet de définir le temps entre chaque point GPS enregistré");

                comboBoxSelectednumber = comboBoxLoggerGPScondition.SelectedIndex;
                comboBoxLoggerGPScondition.Items.Clear();
                // Three start conditions in fixed order: index 0 is no record, 1 is always on, and
                // 2 starts at the end of the countdown. The English list keeps the same order.
                string[] items_logger_condition = new string[] { "Pas d'enregistrement", "Enregistrement trace GPS toujours active", "Enregistrement trace GPS sur fin du compte à rebours" };
                comboBoxLoggerGPScondition.Items.AddRange(items_logger_condition);
                comboBoxLoggerGPScondition.SelectedIndex = comboBoxSelectednumber;

                toolTip1.SetToolTip(comboBoxLoggerGPScondition, "Permet de définir si la trace GPS est désactivée, commence automatiquement à la mise en route du produit ou bien lorsque le compte à rebours passe par 0:00 (la couverture satellite doit être suffisante)");
                
                buttonsetuploadfromdevice.Text = "Extraire les paramètres du NS-START.Pro";
                buttonsetupsavetodevice.Text = "Sauver les paramètres dans le NS-START.Pro";
                


                // The unit drop-downs are refilled from the French item arrays, whose wording the
                // switch statements above must match exactly for the chosen text to correspond to
                // an entry.
                altitudecomboBox.Items.Clear();
                altitudecomboBox.Items.AddRange(this.item_altitude_french);
                distancecomboBox.Items.Clear();
                distancecomboBox.Items.AddRange(this.item_distance_french);
                // The help menu item's size is reset to 152 by 22 in both branches, together with
                // its new caption.
                this.helpToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
                this.helpToolStripMenuItem.Text = "Mode d'emploi";
                groupBoxInfoScreen.Text = "Ecran d'information: Intervalle de temps";
                groupBoxGPSLogger.Text = "Paramètres trace GPS";
                groupBoxRunScreen.Text = "Ecran navigation RUN";
                groupBoxStartScreen.Text = "Ecran départ START";
            }
            else
            {
                // Reached for "English" and for any value that is not exactly "Francais".
                param_user.language = "English";

                label6.Visible = false;
                label5.Visible = true;

                // Mirror of the French check. "Déconnecté" is redrawn as "Disconnected" in red,
                // and a label showing "Mettre à jour" is turned back into "Please update" in red
                // by the setter's label-text check.
                if (Device_upgrade_label4.Text == "Déconnecté")
                {
                    Set_Connected_Device_ID_Label4("Disconnected");
                }
                if (Device_upgrade_label4.Text == "Mettre à jour")
                {
                    Set_Connected_Device_ID_Label4("Disconnected");
                }

                dataGridViewTextBoxColumn2.HeaderText = "    Waypoint name";

                tabControl.TabPages[0].Text = "Waypoints";
                tabControl.TabPages[1].Text = "GPS Data";
                tabControl.TabPages[2].Text = "NS-START.Pro Setup";
                tabControl.TabPages[3].Text = "Device upgrade";
                tabControl.TabPages[4].Text = "About & registration";

                GPS_readdevice_button.Text = "Read GPS data from the NS-START.Pro";
                GPS_erasedevice_button.Text = "Erase GPS data stored in the NS-START.Pro";
                GPS_openfile_button.Text = "Open file";
                GPS_savetofile_button.Text = "Save to file";
                GPS_print_button.Text = "Print";
                GPS_exportgoogle_button.Text = "Export";
                WP_readfromdevice_button.Text = "Read Waypoints from the NS-START.Pro";
                WP_save_to_device_button.Text = "Save Waypoints to the NS-START.Pro";
                WP_erase_WP_from_device_button.Text = "Erase Waypoints stored in the NS-START.Pro";
                WP_openfile_button.Text = "Open/Import file";
                WP_savetofile_button.Text = "Save/Export file";
                WP_print_button.Text = "Print";
                Timezone_label.Text = "Timezone";
                Altitude_label.Text = "Altitude";
                Distance_label.Text = "Distance";

                // Only the two exact French texts are turned back into English; "Connected" also
                // shows the antenna picture.
                if (labelUSB_connectivity.Text == "Déconnecté")
                { Set_Text_labelUSB_connectivity("Disconnected"); }
                if (labelUSB_connectivity.Text == "Connecté")
                { Set_Text_labelUSB_connectivity("Connected"); }
                label1.Text = "Bluetooth";

                dataGridViewTextBoxColumn6.HeaderText = "Waypoint name";
                dataGridViewTextBoxColumn6.ToolTipText = "Max 3 characters";
                dataGridViewTextBoxColumn8.ToolTipText = "Degrees minutes decimal, eg: S12°34.567'";
                dataGridViewTextBoxColumn7.ToolTipText = "Degrees minutes decimal, eg: E123°45.678'";
                toolTip1.SetToolTip(Timezone_label, "Enter your timezone for GPS UTC time synchronization");
                toolTip1.SetToolTip(Distance_label, "GPS data display set accordingly");
                toolTip1.SetToolTip(Altitude_label, "GPS data display set accordingly");

                button13.Text = "Load Device image file";
                Device_upgrade_label3.Text = "VELAMARE NS-START.Pro";
                // Same two-spelling match as in the French branch, here mapping to the English
                // item names.
                switch (param_user.altitude)
                {
                    case "Mètres":
                    case "Meters":
                        altitudecomboBox.Text = "Meters";
                        break;
                    case "Pieds":
                    case "Feet":
                        altitudecomboBox.Text = "Feet";
                        break;
                }
                switch (param_user.distance)
                {
                    case "Mètres":
                    case "Meters":
                        distancecomboBox.Text = "Meters";
                        break;
                    case "Miles Nautiques":
                    case "Nautical Miles":
                        distancecomboBox.Text = "Nautical Miles";
                        break;
                }

                comboBoxSelectednumber = comboBoxSLDOffset.SelectedIndex;
                comboBoxSLDOffset.Items.Clear();
                labelSLD.Text = "Start line distance offset";
                // The English list uses "meters" for every entry but keeps the same two loops, so
                // its count matches the French list and a restored index points at the same
                // distance.
                for (float i = 0; i < 2; i += 0.1f)
                {
                    comboBoxSLDOffset.Items.Add(Math.Round((double)i, 1) + " meters");
                }
                for (float i = 2; i <= 20.1; i += 0.1f)
                {
                    comboBoxSLDOffset.Items.Add(Math.Round((double)i, 1) + " meters");
                }
                comboBoxSLDOffset.SelectedIndex = comboBoxSelectednumber;
                toolTip1.SetToolTip(labelSLD, "Corresponds to the distance from the front of the boat to the NS-START.Pro");
                toolTip1.SetToolTip(comboBoxSLDOffset, "Corresponds to the distance from the front of the boat to the NS-START.Pro");

                comboBoxSelectednumber = comboBoxCOG_Sensitivity.SelectedIndex;
                comboBoxCOG_Sensitivity.Items.Clear();
                labelCOG_Sensitivity.Text = "GPS Heading sensitivity";
                // Same three-entry order as the French list, so the restored index keeps its
                // meaning.
                string[] items_COG_sensitivity = new string[] { "Lo: Low sensitivity", "Med: Medium sensitivity ", "Hi: High sensitivity" };
                comboBoxCOG_Sensitivity.Items.AddRange(items_COG_sensitivity);
                comboBoxCOG_Sensitivity.SelectedIndex = comboBoxSelectednumber;
                toolTip1.SetToolTip(labelCOG_Sensitivity, "Set the time for the average GPS heading calculation displayed on the RUN screen");
                toolTip1.SetToolTip(comboBoxCOG_Sensitivity, "Set the time for the average GPS heading calculation displayed on the RUN screen");

                comboBoxSelectednumber = comboBoxSpeedSensitivity.SelectedIndex;
                comboBoxSpeedSensitivity.Items.Clear();
                labelSPE_Sensitivity.Text = "Speed sensitivity";
                string[] items_speed_sensitivity = new string[] { "Lo: Low sensitivity", "Med: Medium sensitivity ", "Hi: High sensitivity" };
                comboBoxSpeedSensitivity.Items.AddRange(items_speed_sensitivity);
                comboBoxSpeedSensitivity.SelectedIndex = comboBoxSelectednumber;
                toolTip1.SetToolTip(labelSPE_Sensitivity, "Set the time for the average speed calculation displayed on the RUN screen");
                toolTip1.SetToolTip(comboBoxSpeedSensitivity, "Set the time for the average speed calculation displayed on the RUN screen");

                comboBoxSelectednumber = comboBoxSpeedAverageTime.SelectedIndex;
                comboBoxSpeedAverageTime.Items.Clear();
                labelSpeedAverage.Text = "Average time for the max speed computation";
                toolTip1.SetToolTip(comboBoxSpeedAverageTime, "The max speed displayed in the information screen is averaged based on the time entered here");
                // Same eight-entry layout as in French, with index k meaning k + 3 seconds.
                string[] items_speed_average_time = new string[] { "3 seconds", "4 seconds", "5 seconds", "6 seconds", "7 seconds", "8 seconds", "9 seconds", "10 seconds" };
                comboBoxSpeedAverageTime.Items.AddRange(items_speed_average_time);
                comboBoxSpeedAverageTime.SelectedIndex = comboBoxSelectednumber;
                toolTip1.SetToolTip(labelSpeedAverage, "The max speed displayed in the information screen is averaged based on the time entered here");
                toolTip1.SetToolTip(comboBoxSpeedAverageTime, "The max speed displayed in the information screen is averaged based on the time entered here");

                comboBoxSelectednumber = comboBoxWPheading.SelectedIndex;
                comboBoxSelectednumber2 = comboBoxWPspeed.SelectedIndex;
                comboBoxSelectednumber3 = comboBoxWPdistance.SelectedIndex;
                comboBoxSelectednumber4 = comboBoxWPDiffheading.SelectedIndex;
                comboBoxWPheading.Items.Clear();
                comboBoxWPspeed.Items.Clear();
                comboBoxWPdistance.Items.Clear();
                comboBoxWPDiffheading.Items.Clear();
                groupBoxWP.Text = "Waypoint menu : display time";
                // Same shared array and index meaning as in the French branch: 0 is OFF and k is k
                // seconds.
                string[] items_display_time = new string[] { "OFF", "1 sec", "2 sec", "3 sec", "4 sec", "5 sec", "6 sec", "7 sec", "8 sec", "9 sec", "10 sec" };
                comboBoxWPheading.Items.AddRange(items_display_time);
                comboBoxWPspeed.Items.AddRange(items_display_time);
                comboBoxWPdistance.Items.AddRange(items_display_time);
                comboBoxWPDiffheading.Items.AddRange(items_display_time);
                comboBoxWPheading.SelectedIndex = comboBoxSelectednumber;
                comboBoxWPspeed.SelectedIndex = comboBoxSelectednumber2;
                comboBoxWPdistance.SelectedIndex = comboBoxSelectednumber3;
                comboBoxWPDiffheading.SelectedIndex = comboBoxSelectednumber4;
                toolTip1.SetToolTip(groupBoxWP, "If all durations are set to 0, the Waypoint mode will be disabled on the NS-START.Pro");
                toolTip1.SetToolTip(comboBoxWPheading, "Waypoint mode : display time for the heading to waypoint");
                toolTip1.SetToolTip(comboBoxWPDiffheading, "Waypoint mode : display time for the heading difference to waypoint");
                toolTip1.SetToolTip(comboBoxWPspeed, "Waypoint mode : display time for the speed to waypoint");
                toolTip1.SetToolTip(comboBoxWPdistance, "Waypoint mode : display time for the distance to waypoint");
                toolTip1.SetToolTip(labelHeading, "Waypoint mode : display time for the heading to waypoint");
                toolTip1.SetToolTip(labelDiffHeading, "Waypoint mode : display time for the heading difference to waypoint");
                toolTip1.SetToolTip(labelSpeed, "Waypoint mode : display time for the speed to waypoint");
                toolTip1.SetToolTip(labelDistance, "Waypoint mode : display time for the distance to waypoint");
                labelHeading.Text = "Heading";
                labelDiffHeading.Text = "Diff.Heading";
                labelSpeed.Text = "Speed";
                labelDistance.Text = "Distance";

                comboBoxSelectednumber = comboBoxLoggerGPS.SelectedIndex;
                comboBoxLoggerGPS.Items.Clear();
                labelLoggerGPS.Text = "GPS Logger : time in between each point";
                // Same range as the French branch, 1 to 30 seconds.
                for (int i = 1; i <= 30; i++)
                    comboBoxLoggerGPS.Items.Add(i + " sec");
                comboBoxLoggerGPS.SelectedIndex = comboBoxSelectednumber;

                toolTip1.SetToolTip(labelLoggerGPS, "GPS logger : define the time in between each point and the start condition for the record");
                toolTip1.SetToolTip(comboBoxLoggerGPS, "Setup the time in between each point");

                comboBoxSelectednumber = comboBoxLoggerGPScondition.SelectedIndex;
                comboBoxLoggerGPScondition.Items.Clear();
                // Same order as the French conditions, so the restored index keeps its meaning.
                string[] items_logger_condition = new string[] { "No record", "GPS trace record always ON", "GPS trace record at end of timer down" };
                comboBoxLoggerGPScondition.Items.AddRange(items_logger_condition);
                comboBoxLoggerGPScondition.SelectedIndex = comboBoxSelectednumber;

                toolTip1.SetToolTip(comboBoxLoggerGPScondition, "Define if the GPS log is disabled, starts when the NS-START.Pro is powered or when the NS-START.Pro timer starts up-counting (the satellite coverage must be good enough)");

                buttonsetuploadfromdevice.Text = "Load parameters from the NS-START.Pro";
                buttonsetupsavetodevice.Text = "Save parameters to the NS-START.Pro";
                
                // English counterparts of the unit arrays, matching the English names used in the
                // switches above.
                altitudecomboBox.Items.Clear();
                altitudecomboBox.Items.AddRange(this.item_altitude_english);
                distancecomboBox.Items.Clear();
                distancecomboBox.Items.AddRange(this.item_distance_english);
                this.helpToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
                this.helpToolStripMenuItem.Text = "Online manual";
                groupBoxInfoScreen.Text = "Information Screen : Speed average time";
                groupBoxGPSLogger.Text = "GPS data logger settings";
                groupBoxRunScreen.Text = "RUN screen";
                groupBoxStartScreen.Text = "START screen";
              }
            // Set back only after every list has been refilled and its selection reapplied.
            timer3_active = true;
        }
        /// <summary>
        /// Shows the GPS progress bar only when text is exactly "true"; any other string, "True"
        /// included, hides it. From a worker thread the call is re-sent to the UI thread with
        /// Invoke, which blocks the caller until the UI thread has run it.
        /// </summary>
        private void Set_ProgressBarGPSVisible(string text)
        {
            if (progressBarGPS.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(Set_ProgressBarGPSVisible);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                if (text == "true")
                {
                    progressBarGPS.Visible = true;
                }
                else
                {
                    progressBarGPS.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows the device picture only for the exact string "true"; calls from other threads
        /// are marshalled to the UI thread.
        /// </summary>
        private void Set_Picture_Box(string text)
        {
            if (pictureBoxdeviceID.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(Set_Picture_Box);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                pictureBoxdeviceID.Visible = (text == "true");
            }
        }

        /// <summary>
        /// Shows the antenna picture only for the exact string "true"; timer_250ms_event flashes
        /// it through here.
        /// </summary>
        private void Set_Picture_BoxAntenna(string text)
        {
            // The delegate wraps this same method, so the second pass runs on the UI thread and
            // takes the else branch. Invoke returns only after that pass has finished.
            if (pictureBoxantenna.InvokeRequired)
            {
                SetTextCallbackBoxAntenna d = new SetTextCallbackBoxAntenna(Set_Picture_BoxAntenna);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                pictureBoxantenna.Visible = (text == "true");
            }
        }

        /// <summary>
        /// Writes a connection or device status into the upgrade label, translating and colouring
        /// it. The order of steps matters: the colour is picked from the argument, then the text is
        /// translated, then the update messages force red. The update checks look at the label's
        /// current text, not at the argument. Traced with French active and the label showing
        /// "Please update": an incoming device ID is first coloured lime, then replaced by "Mettre
        /// à jour", and finally turned red.
        /// </summary>
        private void Set_Connected_Device_ID_Label4(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (Device_upgrade_label4.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(Set_Connected_Device_ID_Label4);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                // Any text other than exactly "Disconnected" is treated as a connected state and
                // shown in lime.
                if (text == "Disconnected")
                { Device_upgrade_label4.ForeColor = Color.Red; }
                else
                { Device_upgrade_label4.ForeColor = Color.Lime; }
                // In French only "Disconnected" is translated. Other arguments pass through
                // unchanged unless the label is already showing the English update prompt.
                if (param_user.language == "Francais")
                {
                    if (text == "Disconnected")
                    { text = "Déconnecté"; }
                    if (Device_upgrade_label4.Text == "Please update")
                    { text = "Mettre à jour"; }
                }
                else
                {
                    // In English, a French update prompt already on the label is turned back into
                    // "Please update". Nothing else is translated, so the argument is shown as
                    // given.
                    if (Device_upgrade_label4.Text == "Mettre à jour")
                    { text = "Please update"; }
                }
                // Either update prompt overrides the earlier colour choice and forces red.
                if (text == "Mettre à jour")
                { Device_upgrade_label4.ForeColor = Color.Red; }
                if (text == "Please update")
                { Device_upgrade_label4.ForeColor = Color.Red; }

                Device_upgrade_label4.Text = text;
            }
        }
        /// <summary>
        /// Sets the USB label text exactly as given. Only "Connected" or "Connecté" turn it lime
        /// and also make the antenna picture visible. Any other text turns it red and leaves the
        /// antenna picture as it was.
        /// </summary>
        private void Set_Text_labelUSB_connectivity(string text)
        {
            // InvokeRequired compares the thread ID of the calling
            // thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (labelUSB_connectivity.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(Set_Text_labelUSB_connectivity);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                labelUSB_connectivity.Text = text;
                if ((text == "Connected") || (text == "Connecté"))
                { labelUSB_connectivity.ForeColor = Color.Lime; pictureBoxantenna.Visible = true; }
                else
                { labelUSB_connectivity.ForeColor = Color.Red; }
            }
        }

        /// <summary>
        /// Handles the grid's data errors, such as a cell value that cannot be converted to the
        /// bound type. Having a handler stops the grid's default error dialog, and ResetCurrentItem
        /// makes the bound controls reread the current item from WPBindingSource.
        /// </summary>
        private void WPdatagridviewerror(object sender, DataGridViewDataErrorEventArgs e)
        {
            this.WPBindingSource.ResetCurrentItem();
            return;
        }
        /// <summary>
        /// Waits at least value milliseconds by polling the clock and pumping the message queue, so
        /// the form keeps repainting while the caller blocks. Because DoEvents runs pending events,
        /// other handlers, including a second click on the same button, can run during the wait.
        /// Zero or a negative value returns almost at once. The deadline uses local wall-clock
        /// time, so a clock change during the wait lengthens or shortens it.
        /// </summary>
        private void Wait_ms(Int32 value)
        {
            DateTime thistime = DateTime.Now;
            thistime = thistime.AddMilliseconds(value);
            while (DateTime.Now.CompareTo(thistime) < 0) { Application.DoEvents(); }  //Delay required
        }
        /// <summary>
        /// Builds and sends a fixed 14-byte request frame to the serial port. SendLength sets the
        /// array size, the length field and the number of bytes sent. A longer frame therefore
        /// means moving the CRC bytes and the CRC loop bound to match.
        /// </summary>
        private void flag_upgrade_button(object sender, EventArgs e)
        {
            Int32 SendLength = 14;
            Int32 tempLength = 0;
            Byte[] send_dataline = new Byte[SendLength];
            send_dataline[0] = 0x26;
            // The total length is written big-endian over bytes 1 and 2, so 14 gives 0x00 then
            // 0x0E. Bytes 3 and 4 carry tempLength the same way, here 0x00 0x00.
            send_dataline[1] = (byte)(SendLength / 256);
            send_dataline[2] = (byte)SendLength;
            send_dataline[3] = (byte)(tempLength / 256);
            send_dataline[4] = (byte)tempLength;
            send_dataline[5] = SEND_NOW_TO_CC2500; // Write Command
            // Bytes 6 to 9 are fixed values sent as written; byte 9 is also the first byte of the
            // CRC-covered block.
            send_dataline[6] = 0x00; //Check C1..C10
            send_dataline[7] = 0x06; //check C1..C10
            send_dataline[8] = 0x7F;
            send_dataline[9] = 0x04;
            // Byte 10 addresses the target device and is covered by the CRC together with bytes 9
            // and 11.
            send_dataline[10] = CC2500_NS360RC_DEVICE_ADDRESS;
            // The request code sits at index 11, the last byte covered by the CRC.
            send_dataline[11] = NS360RC_ERASE_FIRMWARE_UPDATE_FLAG_RQ;
            
            // The CRC starts at 0xFFFF and covers bytes 9 through 11 inclusive. The
            // header bytes 0 to 8 are not included. Changing any covered byte after this loop
            // invalidates the frame.
            ushort checksum = 0xFFFF;
            // Each round passes one frame byte and the running value to culCalcCRC and stores the
            // returned value, so the result depends on the bytes being fed in this order.
            for (byte j = 9; j <= 11; j++)
            { checksum = culCalcCRC(send_dataline[j], checksum); }
            // The CRC is stored high byte first at 12, then the low byte at 13.
            send_dataline[12] = (byte)(checksum >> 8);
            // Masking with 0x00FF keeps only the low byte; a CRC of 0x1A2B, for example, puts 0x1A
            // at index 12 and 0x2B at index 13.
            send_dataline[13] = (byte)(checksum & 0x00FF);
            // The following is MSB first, LSB last (it seems to work this way). 
            //the device is waiting for a 0xF2 

            COM_Port_Send(send_dataline, SendLength);
        }
        /// <summary>
        /// Marks the clicked link as visited, then passes a fixed web address to Process.Start,
        /// which hands it to the shell to open.
        /// </summary>
        private void linkclicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string link = "www.velamare.example"; 
            e.Link.Visited = true;
            System.Diagnostics.Process.Start(link);

        }
        private void cell_click(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void DragLeave_WP(System.Object sender, System.EventArgs e)
        {
        }

        private void DragOver_WP(System.Object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Sets the effect to All only when the data carries a file-drop list, and to None
        /// otherwise; no file is opened here.
        /// </summary>
        private void DragDrop_WP(System.Object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Returns early when French is already active, so lists and selections are not rebuilt
        /// when nothing changes. Otherwise it sets the language and rebuilds every caption.
        /// </summary>
        private void pictureBoxfrench_Click(System.Object sender, EventArgs e)
        {
            if (param_user.language == "Francais")
                return;
            param_user.language = "Francais";
            Switch_to_Language(param_user.language);
        }

        /// <summary>
        /// English counterpart of the French click handler: it returns early when English is
        /// already active and otherwise rebuilds the form in English.
        /// </summary>
        private void pictureBoxenglish_Click(System.Object sender, EventArgs e)
        {
            if (param_user.language == "English")
                return;
            param_user.language = "English";
            Switch_to_Language(param_user.language);
        }

        private void comboBoxCalibvalidated(Object sender, EventArgs e)
        {
        }
    }
}
