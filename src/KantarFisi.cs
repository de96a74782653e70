/*
 * Lays out the receipt: a heading, then fourteen parameters, each label above its value, rows 1.2
 * cm apart.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace PrintFis
{
    /// <summary>
    /// The weighbridge receipt: Baslik as its heading, then each value under its label.
    /// </summary>
    public class KantarFisi : Report
    {
        public KantarFisi()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            string[] names = { "FisNo", "Tarih", "Saat", "BelgeNo", "FirmaAdi", "PlakaNo", "Toplam", "Dara", "Net", "Tutar", "Bakiye", "BelgeMik", "BelgeTopDok", "BelgeKalanMik" };
            string[] labels = { "Fis No", "Tarih", "Saat", "Belge No", "Firma Adi", "Plaka No", "Toplam", "Dara", "Net", "Tutar", "Bakiye", "Belge Mik.", "Belge Top. Dok.", "Belge Kalan Mik." };
            this.ReportParameters.Add(new ReportParameter { Name = "Baslik" });
            this.Items.Add(new TextBox { Left = Unit.Cm(1), Top = Unit.Cm(1), Value = "= Parameters.Baslik.Value" });
            for (int i = 0; i < names.Length; i++)
            {
                this.ReportParameters.Add(new ReportParameter { Name = names[i] });
                this.Items.Add(new TextBox { Left = Unit.Cm(1), Top = Unit.Cm(2.5 + 1.2 * i), Value = labels[i] });
                this.Items.Add(new TextBox { Left = Unit.Cm(1), Top = Unit.Cm(3 + 1.2 * i), Value = "= Parameters." + names[i] + ".Value" });
            }
            this.Name = "KantarFisi";
        }
    }
}
