namespace EnviaEmail
{
    partial class InformacoesForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformacoesForm));
            this.rtInformacoes = new System.Windows.Forms.RichTextBox();
            this.lbNome = new System.Windows.Forms.Label();
            this.lbVersao = new System.Windows.Forms.Label();
            this.lbVersaoValor = new System.Windows.Forms.Label();
            this.lbNomeValor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rtInformacoes
            // 
            this.rtInformacoes.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtInformacoes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtInformacoes.Location = new System.Drawing.Point(12, 52);
            this.rtInformacoes.Name = "rtInformacoes";
            this.rtInformacoes.Size = new System.Drawing.Size(548, 277);
            this.rtInformacoes.TabIndex = 0;
            this.rtInformacoes.Text = resources.GetString("rtInformacoes.Text");
            // 
            // lbNome
            // 
            this.lbNome.AutoSize = true;
            this.lbNome.Location = new System.Drawing.Point(12, 9);
            this.lbNome.Name = "lbNome";
            this.lbNome.Size = new System.Drawing.Size(101, 13);
            this.lbNome.TabIndex = 1;
            this.lbNome.Text = "Nome do aplicativo:";
            // 
            // lbVersao
            // 
            this.lbVersao.AutoSize = true;
            this.lbVersao.Location = new System.Drawing.Point(12, 22);
            this.lbVersao.Name = "lbVersao";
            this.lbVersao.Size = new System.Drawing.Size(43, 13);
            this.lbVersao.TabIndex = 2;
            this.lbVersao.Text = "Versão:";
            // 
            // lbVersaoValor
            // 
            this.lbVersaoValor.AutoSize = true;
            this.lbVersaoValor.Location = new System.Drawing.Point(110, 22);
            this.lbVersaoValor.Name = "lbVersaoValor";
            this.lbVersaoValor.Size = new System.Drawing.Size(43, 13);
            this.lbVersaoValor.TabIndex = 3;
            this.lbVersaoValor.Text = "Versão:";
            this.lbVersaoValor.Click += new System.EventHandler(this.lbVersaoValor_Click);
            // 
            // lbNomeValor
            // 
            this.lbNomeValor.AutoSize = true;
            this.lbNomeValor.Location = new System.Drawing.Point(110, 9);
            this.lbNomeValor.Name = "lbNomeValor";
            this.lbNomeValor.Size = new System.Drawing.Size(101, 13);
            this.lbNomeValor.TabIndex = 4;
            this.lbNomeValor.Text = "Nome do aplicativo:";
            // 
            // InformacoesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(572, 338);
            this.Controls.Add(this.lbNomeValor);
            this.Controls.Add(this.lbVersaoValor);
            this.Controls.Add(this.lbVersao);
            this.Controls.Add(this.lbNome);
            this.Controls.Add(this.rtInformacoes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "InformacoesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Informacoes sobre o aplicativo Enviar e-mail";
            this.Load += new System.EventHandler(this.InformacoesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RichTextBox rtInformacoes;
        private System.Windows.Forms.Label lbNome;
        private System.Windows.Forms.Label lbVersao;
        private System.Windows.Forms.Label lbVersaoValor;
        private System.Windows.Forms.Label lbNomeValor;
    }
}
