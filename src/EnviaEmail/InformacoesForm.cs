/*
 * Shows an about window whose name and version labels have their designer text replaced, when the
 * form loads, by the application's product name and version.
 */
using System;
using System.Windows.Forms;

namespace EnviaEmail
{
    public partial class InformacoesForm : Form
    {
        public InformacoesForm()
        {
            InitializeComponent();
        }

        private void lbVersaoValor_Click(object sender, EventArgs e)
        {
        }

        private void InformacoesForm_Load(object sender, EventArgs e)
        {
            // Both values are read from the running application's assembly attributes.
            lbVersaoValor.Text = Application.ProductVersion;
            lbNomeValor.Text = Application.ProductName;
        }
    }
}
