using System;
using System.Windows.Forms;

namespace PrintFis
{
    public class Form1 : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "Form1";
        }

        #endregion
    }

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            // Arguments are read by position and must come in exactly this order; fewer than
            // fifteen makes the index throw before anything prints.
            string Baslik = args[0];
            string FisNo = args[1];
            string Tarih = args[2];
            string Saat = args[3];
            string BelgeNo = args[4];
            string FirmaAdi = args[5];
            string PlakaNo = args[6];
            string Toplam = args[7];
            string Dara = args[8];
            string Net = args[9];
            string Tutar = args[10];
            string Bakiye = args[11];
            // The last three arguments are the document quantity, total and remaining amounts,
            // passed to the report as plain text.
            string BelgeMik = args[12];
            string BelgeTopDok = args[13];
            string BelgeKalanMik = args[14];

            // Printing runs in full before "OK" is written, so a caller can take "OK" on standard
            // output as the sign that the job was sent.
            Render _render = new Render();
            _render.printToDefaultPrinter(Baslik, FisNo, Tarih, Saat, BelgeNo, FirmaAdi, PlakaNo, Toplam, Dara, Net, Tutar, Bakiye, BelgeMik, BelgeTopDok, BelgeKalanMik);

            Console.Write("OK");
        }
    }
}
