/*
 * The application's main MDI window: its menu strip opens child or modal forms, and each form is
 * handed the one shared Db instance. Four Db events are subscribed in the constructor and passed
 * through Invoke, so the status label, progress bar and timer updates run on the form's own
 * thread. Three timers cooperate: clrTimer clears the main status message, dataTimer animates the
 * progress bar while data events keep arriving, and dataEndTimer stops it a second after the last
 * one. Load runs a pending SQL script, calls Devices.Activate and shows the list form; closing
 * asks for confirmation unless forced, closes the children and calls Application.Exit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MelviRia
{
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Base window title; arcToolStripMenuItem_Click appends Commo.Arch() to it while
        /// db.Arch_mode is set and restores it otherwise.
        /// </summary>
        private string tit = "MelviRia";
        /// <summary>
        /// When true, FormClosing skips the exit question. It is set by ForceExit and by
        /// FormClosing itself once closing goes ahead, and zdalneAktualizacje's handler reads it
        /// after its dialog.
        /// </summary>
        private bool must = false;
        /// <summary>
        /// Makes the close-children-and-exit sequence in FormClosing run once, even if FormClosing
        /// is raised again.
        /// </summary>
        private bool exiting = false;
        /// <summary>
        /// Public and shared: every menu handler passes this same instance to the form it opens,
        /// and its events drive the status strip.
        /// </summary>
        public Db db = new Db();

        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem skierowaniaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem raportyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem katalogiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kontrahenciToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem administracjaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pomocToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wyjścieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atrybutyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pacjenciToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem materiałyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem maToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem profileToolStripMenuItem;
	    private System.Windows.Forms.ToolStripMenuItem badaniaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem włączKomunikacjęToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oknaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kaskadaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mozaikaPionowaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mozaikaPoziomaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uruchomienieSkryptuToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem parametryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dodatkoweInformacjeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bazaDanychToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bazaZWybranegoAparatuToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripMenuItem kontrolkiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem qcMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel mainStatusLabel1;
        /// <summary>
        /// Interval 60000 ms; its first tick clears mainStatusLabel1 and disables the timer, so it
        /// acts as a one-shot clear.
        /// </summary>
        private System.Windows.Forms.Timer clrTimer;
        /// <summary>
        /// Interval 300 ms; each tick advances dataProgressBar by one Step while data events
        /// arrive.
        /// </summary>
        private System.Windows.Forms.Timer dataTimer;
        /// <summary>
        /// Interval 1000 ms; restarted on every data event, so its tick comes one second after the
        /// last one and stops the animation.
        /// </summary>
        private System.Windows.Forms.Timer dataEndTimer;
        private System.Windows.Forms.ToolStripProgressBar dataProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel COMStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem mailDoKonsultantaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zdalneAktualizacjeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem znaczeniaPolaPłećToolStripMenuItem;
        /// <summary>
        /// Owns the three timers (they are created with it), so Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

/* #################################################################################
/* ####################### Inicjalizacja komponenty */
/* ################################################################################# */
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.dataProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mainStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.COMStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.skierowaniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bazaDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bazaZWybranegoAparatuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raportyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.qcMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.katalogiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kontrahenciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pacjenciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.materiałyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.profileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.badaniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodatkoweInformacjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kontrolkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.administracjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.atrybutyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.włączKomunikacjęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uruchomienieSkryptuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailDoKonsultantaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zdalneAktualizacjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pomocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oknaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kaskadaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mozaikaPionowaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mozaikaPoziomaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wyjścieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.clrTimer = new System.Windows.Forms.Timer(this.components);
            this.dataTimer = new System.Windows.Forms.Timer(this.components);
            this.dataEndTimer = new System.Windows.Forms.Timer(this.components);
            this.znaczeniaPolaPłećToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainStatusStrip.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataProgressBar,
            this.mainStatusLabel1,
            this.COMStatusLabel});
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 388);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(993, 22);
            this.mainStatusStrip.TabIndex = 1;
            this.mainStatusStrip.Text = "statusStrip1";
            // 
            // dataProgressBar
            // 
            this.dataProgressBar.Enabled = false;
            this.dataProgressBar.Name = "dataProgressBar";
            this.dataProgressBar.Size = new System.Drawing.Size(60, 16);
            this.dataProgressBar.Step = 20;
            // 
            // mainStatusLabel1
            // 
            this.mainStatusLabel1.Name = "mainStatusLabel1";
            this.mainStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // COMStatusLabel
            // 
            this.COMStatusLabel.Name = "COMStatusLabel";
            this.COMStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.skierowaniaToolStripMenuItem,
            this.bazaDanychToolStripMenuItem,
            this.bazaZWybranegoAparatuToolStripMenuItem,
            this.raportyToolStripMenuItem,
            this.toolStripTextBox1,
            this.qcMenuItem,
            this.katalogiToolStripMenuItem,
            this.administracjaToolStripMenuItem,
            this.pomocToolStripMenuItem,
            this.oknaToolStripMenuItem,
            this.wyjścieToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(993, 26);
            this.mainMenuStrip.TabIndex = 2;
            this.mainMenuStrip.Text = "menuStrip1";
            this.mainMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenuStrip_ItemClicked);
            // 
            // skierowaniaToolStripMenuItem
            // 
            this.skierowaniaToolStripMenuItem.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.skierowaniaToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.skierowaniaToolStripMenuItem.Name = "skierowaniaToolStripMenuItem";
            this.skierowaniaToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.skierowaniaToolStripMenuItem.Text = "Nowe zlecenie";
            this.skierowaniaToolStripMenuItem.Click += new System.EventHandler(this.skierowaniaToolStripMenuItem_Click);
            // 
            // bazaDanychToolStripMenuItem
            // 
            this.bazaDanychToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bazaDanychToolStripMenuItem.Name = "bazaDanychToolStripMenuItem";
            this.bazaDanychToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.bazaDanychToolStripMenuItem.Text = "Baza danych";
            this.bazaDanychToolStripMenuItem.Click += new System.EventHandler(this.bazaDanychToolStripMenuItem_Click);
            // 
            // bazaZWybranegoAparatuToolStripMenuItem
            // 
            this.bazaZWybranegoAparatuToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bazaZWybranegoAparatuToolStripMenuItem.Name = "bazaZWybranegoAparatuToolStripMenuItem";
            this.bazaZWybranegoAparatuToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.bazaZWybranegoAparatuToolStripMenuItem.Text = "Baza z wybranego aparatu";
            this.bazaZWybranegoAparatuToolStripMenuItem.Click += new System.EventHandler(this.bazaZWybranegoAparatuToolStripMenuItem_Click);
            // 
            // raportyToolStripMenuItem
            // 
            this.raportyToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.raportyToolStripMenuItem.Name = "raportyToolStripMenuItem";
            this.raportyToolStripMenuItem.Size = new System.Drawing.Size(80, 22);
            this.raportyToolStripMenuItem.Text = "Raporty";
            this.raportyToolStripMenuItem.Click += new System.EventHandler(this.raportyToolStripMenuItem_Click);
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.toolStripTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolStripTextBox1.Enabled = false;
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(25, 22);
            this.toolStripTextBox1.Text = "                      ";
            this.toolStripTextBox1.Click += new System.EventHandler(this.toolStripTextBox1_Click);
            // 
            // qcMenuItem
            // 
            this.qcMenuItem.Name = "qcMenuItem";
            this.qcMenuItem.Size = new System.Drawing.Size(94, 22);
            this.qcMenuItem.Text = "Kontrola jakości";
            this.qcMenuItem.Click += new System.EventHandler(this.qcMenuItem_Click);
            // 
            // katalogiToolStripMenuItem
            // 
            this.katalogiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kontrahenciToolStripMenuItem,
            this.pacjenciToolStripMenuItem,
            this.materiałyToolStripMenuItem,
            this.profileToolStripMenuItem,
            this.badaniaToolStripMenuItem,
            this.dodatkoweInformacjeToolStripMenuItem,
            this.kontrolkiToolStripMenuItem,
            this.znaczeniaPolaPłećToolStripMenuItem});
            this.katalogiToolStripMenuItem.Name = "katalogiToolStripMenuItem";
            this.katalogiToolStripMenuItem.Size = new System.Drawing.Size(57, 22);
            this.katalogiToolStripMenuItem.Text = "Katalogi";
            // 
            // kontrahenciToolStripMenuItem
            // 
            this.kontrahenciToolStripMenuItem.Name = "kontrahenciToolStripMenuItem";
            this.kontrahenciToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.kontrahenciToolStripMenuItem.Text = "Kontrahenci";
            this.kontrahenciToolStripMenuItem.Click += new System.EventHandler(this.kontrahenciToolStripMenuItem_Click);
            // 
            // pacjenciToolStripMenuItem
            // 
            this.pacjenciToolStripMenuItem.Name = "pacjenciToolStripMenuItem";
            this.pacjenciToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.pacjenciToolStripMenuItem.Text = "Osoby";
            this.pacjenciToolStripMenuItem.Click += new System.EventHandler(this.pacjenciToolStripMenuItem_Click);
            // 
            // materiałyToolStripMenuItem
            // 
            this.materiałyToolStripMenuItem.Name = "materiałyToolStripMenuItem";
            this.materiałyToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.materiałyToolStripMenuItem.Text = "Materiały";
            this.materiałyToolStripMenuItem.Click += new System.EventHandler(this.materiałyToolStripMenuItem_Click);
            // 
            // profileToolStripMenuItem
            // 
            this.profileToolStripMenuItem.Name = "profileToolStripMenuItem";
            this.profileToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.profileToolStripMenuItem.Text = "Profile";
            this.profileToolStripMenuItem.Click += new System.EventHandler(this.profileToolStripMenuItem_Click);
            // 
            // badaniaToolStripMenuItem
            // 
            this.badaniaToolStripMenuItem.Name = "badaniaToolStripMenuItem";
            this.badaniaToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.badaniaToolStripMenuItem.Text = "Badania";
            this.badaniaToolStripMenuItem.Click += new System.EventHandler(this.badaniaToolStripMenuItem_Click);
            // 
            // dodatkoweInformacjeToolStripMenuItem
            // 
            this.dodatkoweInformacjeToolStripMenuItem.Name = "dodatkoweInformacjeToolStripMenuItem";
            this.dodatkoweInformacjeToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.dodatkoweInformacjeToolStripMenuItem.Text = "Dodatkowe informacje";
            this.dodatkoweInformacjeToolStripMenuItem.Click += new System.EventHandler(this.dodatkoweInformacjeToolStripMenuItem_Click);
            // 
            // kontrolkiToolStripMenuItem
            // 
            this.kontrolkiToolStripMenuItem.Name = "kontrolkiToolStripMenuItem";
            this.kontrolkiToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.kontrolkiToolStripMenuItem.Text = "Kontrolki";
            this.kontrolkiToolStripMenuItem.Click += new System.EventHandler(this.kontrolkiToolStripMenuItem_Click);
            // 
            // administracjaToolStripMenuItem
            // 
            this.administracjaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.atrybutyToolStripMenuItem,
            this.maToolStripMenuItem,
            this.włączKomunikacjęToolStripMenuItem,
            this.arcToolStripMenuItem,
            this.uruchomienieSkryptuToolStripMenuItem,
            this.parametryToolStripMenuItem,
            this.mailDoKonsultantaToolStripMenuItem,
            this.zdalneAktualizacjeToolStripMenuItem});
            this.administracjaToolStripMenuItem.Name = "administracjaToolStripMenuItem";
            this.administracjaToolStripMenuItem.Size = new System.Drawing.Size(83, 22);
            this.administracjaToolStripMenuItem.Text = "Administracja";
            // 
            // atrybutyToolStripMenuItem
            // 
            this.atrybutyToolStripMenuItem.Name = "atrybutyToolStripMenuItem";
            this.atrybutyToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.atrybutyToolStripMenuItem.Text = "Atrybuty";
            this.atrybutyToolStripMenuItem.Click += new System.EventHandler(this.atrybutyToolStripMenuItem_Click);
            // 
            // maToolStripMenuItem
            // 
            this.maToolStripMenuItem.Name = "maToolStripMenuItem";
            this.maToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.maToolStripMenuItem.Text = "Urządzenia";
            this.maToolStripMenuItem.Click += new System.EventHandler(this.maToolStripMenuItem_Click);
            // 
            // włączKomunikacjęToolStripMenuItem
            // 
            this.włączKomunikacjęToolStripMenuItem.Name = "włączKomunikacjęToolStripMenuItem";
            this.włączKomunikacjęToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.włączKomunikacjęToolStripMenuItem.Text = "Restart komunikacji z aparatami";
            this.włączKomunikacjęToolStripMenuItem.Click += new System.EventHandler(this.włączKomunikacjęToolStripMenuItem_Click);
            // 
            // arcToolStripMenuItem
            // 
            this.arcToolStripMenuItem.Name = "arcToolStripMenuItem";
            this.arcToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.arcToolStripMenuItem.Text = "Archiwizacje";
            this.arcToolStripMenuItem.Click += new System.EventHandler(this.arcToolStripMenuItem_Click);
            // 
            // uruchomienieSkryptuToolStripMenuItem
            // 
            this.uruchomienieSkryptuToolStripMenuItem.Name = "uruchomienieSkryptuToolStripMenuItem";
            this.uruchomienieSkryptuToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.uruchomienieSkryptuToolStripMenuItem.Text = "Uruchom skrypt SQL";
            this.uruchomienieSkryptuToolStripMenuItem.Click += new System.EventHandler(this.uruchomienieSkryptuToolStripMenuItem_Click);
            // 
            // parametryToolStripMenuItem
            // 
            this.parametryToolStripMenuItem.Name = "parametryToolStripMenuItem";
            this.parametryToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.parametryToolStripMenuItem.Text = "Parametry";
            this.parametryToolStripMenuItem.Click += new System.EventHandler(this.parametryToolStripMenuItem_Click);
            // 
            // mailDoKonsultantaToolStripMenuItem
            // 
            this.mailDoKonsultantaToolStripMenuItem.Name = "mailDoKonsultantaToolStripMenuItem";
            this.mailDoKonsultantaToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.mailDoKonsultantaToolStripMenuItem.Text = "Mail do konsultanta";
            this.mailDoKonsultantaToolStripMenuItem.Click += new System.EventHandler(this.mailDoKonsultantaToolStripMenuItem_Click);
            // 
            // zdalneAktualizacjeToolStripMenuItem
            // 
            this.zdalneAktualizacjeToolStripMenuItem.Name = "zdalneAktualizacjeToolStripMenuItem";
            this.zdalneAktualizacjeToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.zdalneAktualizacjeToolStripMenuItem.Text = "Zdalne aktualizacje";
            this.zdalneAktualizacjeToolStripMenuItem.Click += new System.EventHandler(this.zdalneAktualizacjeToolStripMenuItem_Click);
            // 
            // pomocToolStripMenuItem
            // 
            this.pomocToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oToolStripMenuItem});
            this.pomocToolStripMenuItem.Name = "pomocToolStripMenuItem";
            this.pomocToolStripMenuItem.Size = new System.Drawing.Size(50, 22);
            this.pomocToolStripMenuItem.Text = "Pomoc";
            // 
            // oToolStripMenuItem
            // 
            this.oToolStripMenuItem.Name = "oToolStripMenuItem";
            this.oToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.oToolStripMenuItem.Text = "O programie";
            this.oToolStripMenuItem.Click += new System.EventHandler(this.oToolStripMenuItem_Click);
            // 
            // oknaToolStripMenuItem
            // 
            this.oknaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kaskadaToolStripMenuItem,
            this.mozaikaPionowaToolStripMenuItem,
            this.mozaikaPoziomaToolStripMenuItem});
            this.oknaToolStripMenuItem.Name = "oknaToolStripMenuItem";
            this.oknaToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
            this.oknaToolStripMenuItem.Text = "Okna";
            // 
            // kaskadaToolStripMenuItem
            // 
            this.kaskadaToolStripMenuItem.Name = "kaskadaToolStripMenuItem";
            this.kaskadaToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.kaskadaToolStripMenuItem.Text = "Kaskada";
            this.kaskadaToolStripMenuItem.Click += new System.EventHandler(this.kaskadaToolStripMenuItem_Click);
            // 
            // mozaikaPionowaToolStripMenuItem
            // 
            this.mozaikaPionowaToolStripMenuItem.Name = "mozaikaPionowaToolStripMenuItem";
            this.mozaikaPionowaToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.mozaikaPionowaToolStripMenuItem.Text = "Mozaika pionowa";
            this.mozaikaPionowaToolStripMenuItem.Click += new System.EventHandler(this.mozaikaPionowaToolStripMenuItem_Click);
            // 
            // mozaikaPoziomaToolStripMenuItem
            // 
            this.mozaikaPoziomaToolStripMenuItem.Name = "mozaikaPoziomaToolStripMenuItem";
            this.mozaikaPoziomaToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.mozaikaPoziomaToolStripMenuItem.Text = "Mozaika pozioma";
            this.mozaikaPoziomaToolStripMenuItem.Click += new System.EventHandler(this.mozaikaPoziomaToolStripMenuItem_Click);
            // 
            // wyjścieToolStripMenuItem
            // 
            this.wyjścieToolStripMenuItem.Name = "wyjścieToolStripMenuItem";
            this.wyjścieToolStripMenuItem.Size = new System.Drawing.Size(56, 22);
            this.wyjścieToolStripMenuItem.Text = "Wyjście";
            this.wyjścieToolStripMenuItem.Click += new System.EventHandler(this.wyjścieToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Skrypty SQL|*.sql";
            this.openFileDialog1.Title = "Uruchom skrypt SQL";
            // 
            // clrTimer
            // 
            this.clrTimer.Interval = 60000;
            this.clrTimer.Tick += new System.EventHandler(this.clrTimer_Tick);
            // 
            // dataTimer
            // 
            this.dataTimer.Interval = 300;
            this.dataTimer.Tick += new System.EventHandler(this.dataTimer_Tick);
            // 
            // dataEndTimer
            // 
            this.dataEndTimer.Interval = 1000;
            this.dataEndTimer.Tick += new System.EventHandler(this.dataEndTimer_Tick);
            // 
            // znaczeniaPolaPłećToolStripMenuItem
            // 
            this.znaczeniaPolaPłećToolStripMenuItem.Name = "znaczeniaPolaPłećToolStripMenuItem";
            this.znaczeniaPolaPłećToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.znaczeniaPolaPłećToolStripMenuItem.Text = "Znaczenia pola \"Płeć\"";
            this.znaczeniaPolaPłećToolStripMenuItem.Click += new System.EventHandler(this.znaczeniaPolaPłećToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(993, 410);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainForm";
            this.Text = "MelviRia";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing); 
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The Db events are subscribed only after InitializeComponent, because their handlers use
        /// the labels, bar and timers created there.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            WindowState = FormWindowState.Maximized;
            db.MaszEndSerEvent += db_MaszEndSerEvent;
            db.MaszOpenedEvent += db_MaszOpenedEvent;
            db.MaszClosedEvent += db_MaszClosedEvent;
            db.MaszDataEvent   += db_MaszDataEvent;
        }

#region clear mainStatus
        private void clrTimer_Tick(object sender, EventArgs e)
        {
            mainStatusLabel1.Text = "";
            clrTimer.Enabled = false;
        }
#endregion

#region auto progres dataTimer
        /// <summary>
        /// Maximum is never set, so it keeps the default of 100, and Step is 20; the value cycles
        /// 0, 20, 40, 60, 80, 100, then back to 0. This stays in range only while Maximum is a
        /// multiple of Step: with a Maximum of 90, 80 + 20 would be an invalid Value.
        /// </summary>
        private void dataTimer_Tick(object sender, EventArgs e)
        {
            if (dataProgressBar.Value >= dataProgressBar.Maximum) 
                   dataProgressBar.Value = 0;
            else dataProgressBar.Value = dataProgressBar.Value + dataProgressBar.Step;
        }
#endregion

#region end dataEndTimer
        /// <summary>
        /// Stops the animation and resets the bar to empty; dataEndTimer also disables itself, so
        /// it ticks once per burst of data.
        /// </summary>
        private void dataEndTimer_Tick(object sender, EventArgs e)
        {
            dataTimer.Enabled    = false;
            dataEndTimer.Enabled = false;
            dataProgressBar.Value=0;
        }
#endregion

#region MaszEndSerEvent
        /// <summary>
        /// Runs on the UI thread through Invoke. It shows the text Db left in MaszCallBack and arms
        /// clrTimer to clear it later.
        /// </summary>
        private void MaszEndSerEvent()
        {
            mainStatusLabel1.Text = db.MaszCallBack;
            clrTimer.Enabled = true;
        }

        /// <summary>
        /// Unlike the other three Db handlers, this one swallows any exception from Invoke, for
        /// example when the form's handle is already gone.
        /// </summary>
        private void db_MaszEndSerEvent(object sender, EventArgs e)
        {
            try { this.Invoke(new del_db_MaszEndSerEvent(MaszEndSerEvent)); } catch (Exception) { }
        }
#endregion

#region MaszOpenedEvent
        /// <summary>
        /// Shows db.MaszCallBack in COMStatusLabel, not in the main label. clrTimer is armed, but
        /// it clears only mainStatusLabel1, so this text stays.
        /// </summary>
        private void MaszOpenedEvent()
        {
            COMStatusLabel.Text = db.MaszCallBack;
            clrTimer.Enabled = true;
        }

        /// <summary>
        /// Invoke blocks the raising thread until MaszOpenedEvent has run; exceptions are not
        /// caught here.
        /// </summary>
        private void db_MaszOpenedEvent(object sender, EventArgs e)
        {
            this.Invoke(new del_db_MaszOpenedEvent(MaszOpenedEvent));
        }
#endregion

#region MaszClosedEvent
        /// <summary>
        /// Same as MaszOpenedEvent: the Db callback text goes to COMStatusLabel and stays there
        /// until the next open or close event.
        /// </summary>
        private void MaszClosedEvent()
        {
            COMStatusLabel.Text = db.MaszCallBack;
            clrTimer.Enabled = true;
        }

        private void db_MaszClosedEvent(object sender, EventArgs e)
        {
            this.Invoke(new del_db_MaszClosedEvent(MaszClosedEvent));
        }
#endregion

#region MaszDataEvent
        /// <summary>
        /// Marshals to the UI thread like the others; exceptions propagate to whatever raised the
        /// event.
        /// </summary>
        private void db_MaszDataEvent(object sender, EventArgs e)
        {
            this.Invoke(new del_db_MaszDataEvent(MaszDataEvent));
        }

        /// <summary>
        /// Debounce: switching dataEndTimer off and on restarts its 1 s countdown, so the bar stops
        /// 1 s after the last event. On the first event of a burst, dataTimer is started and ticked
        /// once right away, so the bar moves without waiting 300 ms.
        /// </summary>
        private void MaszDataEvent()
        {
            dataEndTimer.Enabled = false;
            dataEndTimer.Enabled = true;
            if (!dataTimer.Enabled)
            {
                dataTimer.Enabled = true;
                dataTimer_Tick(null,null);
            }
        }
#endregion

        private void wyjścieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Does nothing while db.Arch_mode is set. The form comes from a Get...Instance call and is
        /// shown as an MDI child; BringToFront raises it if it is already open.
        /// </summary>
        private void kontrahenciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return; 
            KartaOsoby kartaOsoby = KartaOsoby.GetKartaOsobyInstance();
            kartaOsoby.MdiParent = this;
            kartaOsoby.SetDb(db);
            kartaOsoby.Show();
            kartaOsoby.BringToFront();
        }

        /// <summary>
        /// Shown modally, with no Db attached.
        /// </summary>
        private void oToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 ab = AboutBox1.GetAboutBox1Instance();
            ab.ShowDialog();
        }

        /// <summary>
        /// Only sets the flag; the next Close then skips the confirmation in FormClosing.
        /// </summary>
        public void ForceExit()
        {
            must=true;
        }

        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // If the user answers No, closing is cancelled and must stays false, so the next
            // attempt asks again.
            if (!must)
                if (Commo.AskExitApp() == System.Windows.Forms.DialogResult.No) 
                    { e.Cancel=true; return; }
            // Set before the children are closed, so any later FormClosing goes straight through
            // without a second question.
            must = true;
            // Mono raises FormClosing again from Application.Exit: the second time only lets it close.
            if (exiting) return;
            exiting = true;
            try
            {
                // MdiChildren returns an array, so closing children does not disturb the loop. An
                // exception from any child stops the loop and is ignored.
                foreach (Form child in this.MdiChildren) child.Close();
            }
            catch (Exception) {}
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Opened modally, not as an MDI child. The two empty strings are the arguments that
        /// dodatkoweInformacje's handler fills with "SK" and a title.
        /// </summary>
        private void atrybutyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return; 
            AtrybutyForm atrybutyForm = AtrybutyForm.GetAtrybutyFormInstance();
            atrybutyForm.SetDb(db,"","");
            atrybutyForm.ShowDialog();
        }

        /// <summary>
        /// Has no Arch_mode check, so this list also opens in archive mode.
        /// </summary>
        private void pacjenciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListaOsobForm listaOsobForm = ListaOsobForm.GetListaOsobFormInstance();
            listaOsobForm.MdiParent = this;
            listaOsobForm.SetDb(db, "", false, false, false, false, "");
            listaOsobForm.Show();
            listaOsobForm.BringToFront();
        }

        private void materiałyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return; 
            MaterialyForm materialyForm = MaterialyForm.GetMaterialyFormInstance();
            materialyForm.MdiParent = this;
            materialyForm.SetDb(db,"",false,false);
            materialyForm.Show();
            materialyForm.BringToFront();
        }

        private void profileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return; 
            ProfileForm profileForm = ProfileForm.GetProfileFormInstance();
            profileForm.MdiParent = this;
            profileForm.SetDb(db,"",false,false);
            profileForm.Show();
            profileForm.BringToFront();
        }

        private void maToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return; 
            DevForm dForm = DevForm.GetDevFormInstance();
            dForm.MdiParent = this; // Mono: a child before it is shown, or what is typed into its grids is lost
            dForm.SetDb(db,false);
        }

		private void badaniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return; 
            BadForm bForm = BadForm.GetBadFormInstance();
            bForm.SetDb(db, false);
            bForm.ShowDialog();
        }

        /// <summary>
        /// Calls Devices.Activate whether or not archive mode is on. The confirmation box is shown
        /// only if Activate returns without throwing.
        /// </summary>
        private void włączKomunikacjęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Devices.Activate(db);
            MessageBox.Show("Restart wykonany");
        }        
        
 
        /// <summary>
        /// The three Okna items only rearrange the current MDI children.
        /// </summary>
        private void kaskadaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
        }

        private void mozaikaPionowaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
        }

        private void mozaikaPoziomaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
        }


        /// <summary>
        /// Archiving needs no open children. A child that cancels its own close is still listed
        /// afterwards, and then the operation stops with a warning.
        /// </summary>
        private void arcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form child in this.MdiChildren) child.Close();
            if (this.MdiChildren.Length > 0)
            {
                MessageBox.Show("Należy najpierw zamknąć pozostałe formularze!", "Archiwizacja", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            ArchForm archForm = ArchForm.GetArchFormInstance();
            archForm.SetDb(db,this);

            // The title is recomputed from db.Arch_mode after ArchForm.SetDb returns, so it shows
            // the mode that is current after that call.
            if (db.Arch_mode) this.Text = tit + Commo.Arch(); else this.Text = tit;
        }

        /// <summary>
        /// silent is passed through unchanged: false from the menu, true for the startup script in
        /// MainForm_Load.
        /// </summary>
        private void RunScript(string fil,bool silent)
        {
           db.RunScript(fil,silent);
        }

        /// <summary>
        /// Blocked in archive mode; if the dialog is cancelled, nothing runs.
        /// </summary>
        private void uruchomienieSkryptuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
               string fil = openFileDialog1.FileName;
               RunScript(fil,false);
            }
        }

        /// <summary>
        /// A new KonfigForm is created for each use and disposed once its modal dialog closes,
        /// unlike the forms taken from Get...Instance.
        /// </summary>
        private void parametryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KonfigForm konfigForm=new KonfigForm();
            konfigForm.SetDb(db,"",false,false, "select * from konfig", "konfig", " order by ko_symbol", "Parametry konfiguracyjne");
            konfigForm.ShowDialog();
            konfigForm.Dispose();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only PNG files in the temp folder whose names start with "IMP" are removed, and only
            // at the top level. Files from other programs with the same prefix are removed too. A
            // locked file is left.
            string[] filePaths = System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "IMP*.PNG", System.IO.SearchOption.TopDirectoryOnly);
            foreach (string filePath in filePaths) { try { System.IO.File.Delete(filePath); } catch (Exception) { } }
            // Runs after the temp-file cleanup, so the log entry is written last.
            Commo.LogDbg("Zamknięta  główna forma");
        }

        /// <summary>
        /// Order: a pending script is run first, then Devices.Activate, then the list form is shown
        /// and ticked once.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Commo.LogDbg("Uruchomiona główna forma");
            
            // Both file names are relative, so they resolve against the process's current
            // directory.
            string fil="runme.sql";
            string params_fil="_runme.sql";

            // Removes a _runme.sql left over from an earlier start where running it threw before
            // the final delete.
            try { if (System.IO.File.Exists(params_fil)) System.IO.File.Delete(params_fil); } catch (Exception) { }
            if (System.IO.File.Exists(fil))
            {
                try 
                {
                    // runme.sql is copied to _runme.sql and deleted before it runs, so it cannot
                    // run again on the next start even if running it fails. Any exception abandons
                    // the remaining steps without notice.
                    System.IO.File.Copy(fil,params_fil);
                    System.IO.File.Delete(fil);
                    RunScript(params_fil,true);
                    System.IO.File.Delete(params_fil);
                }
                catch (Exception) { }  
            }

            Devices.Activate(db);
            SkListaForm skIdleForm = SkListaForm.GetSkListaFormInstance();
            skIdleForm.SetDb(db,false);
            skIdleForm.MdiParent = this;
            skIdleForm.Show();
            // One manual call of the list form's idle handler fills it at once instead of waiting
            // for its timer; errors are ignored.
            try { skIdleForm.idleTimer_Tick(null,null); } catch (Exception) { }
        }

        private void dodatkoweInformacjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return; 
            AtrybutyForm atrybutyForm = AtrybutyForm.GetAtrybutyFormInstance();
            atrybutyForm.SetDb(db,"SK","Katalog dodatkowych informacji dotyczących zlecenia");
            atrybutyForm.ShowDialog();
        }

        /// <summary>
        /// A new RapForm is shown as an MDI child each time, so several report windows can be open
        /// together.
        /// </summary>
        private void raportyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RapForm rapForm = new RapForm();
            rapForm.SetDb(db);
            rapForm.MdiParent = this;
            rapForm.Show();
        }

        private void mainMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Uses the same Get...Instance call as MainForm_Load; there is no Arch_mode check.
        /// </summary>
        private void bazaDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SkListaForm skListaForm = SkListaForm.GetSkListaFormInstance();
            skListaForm.SetDb(db,false);
            skListaForm.MdiParent = this;
            skListaForm.Show();
        }

        /// <summary>
        /// No Arch_mode check; only MdiParent and SetDb are set here.
        /// </summary>
        private void bazaZWybranegoAparatuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WynMaszForm wynMaszForm = WynMaszForm.GetWynMaszFormInstance();
            wynMaszForm.MdiParent = this; // Mono: a child before it is shown, or what is typed into its grids is lost
            wynMaszForm.SetDb(db,false,"");
        }

        /// <summary>
        /// Blocked in archive mode; each click opens a fresh modal SkForm, with empty and false
        /// arguments to SetDb.
        /// </summary>
        private void skierowaniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return; 
            SkForm skForm = new SkForm();
            skForm.SetDb(db,"",false);
            skForm.ShowDialog();
        }

        private void toolStripTextBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Blocked in archive mode, while qcMenuItem below opens QcForm in any mode.
        /// </summary>
        private void kontrolkiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Arch_mode) return; 
            QcKatForm qcForm = new QcKatForm();
            qcForm.SetDb(db);
            qcForm.ShowDialog();
        }

        private void qcMenuItem_Click(object sender, EventArgs e)
        {
            QcForm qcForm = new QcForm();
            qcForm.SetDb(db);
            qcForm.ShowDialog();
        }

        private void mailDoKonsultantaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MailForm mailForm = new MailForm();
            mailForm.SetDb(db,"");
            mailForm.ShowDialog();
        }

        /// <summary>
        /// The form is passed to UpdateForm. If must is true after the dialog closes (for example
        /// through ForceExit), Close skips the exit question.
        /// </summary>
        private void zdalneAktualizacjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateForm upForm = new UpdateForm();
            upForm.SetDb(db,this);
            upForm.ShowDialog();
            if (must) this.Close();
        }

        /// <summary>
        /// The "7" and the title are passed to PlecForm.SetDb as they are.
        /// </summary>
        private void znaczeniaPolaPłećToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlecForm plecForm = new PlecForm();
            plecForm.SetDb(db,"7","Znaczenie pola \"Płeć\" ");
            plecForm.ShowDialog();
        }
    }
}
