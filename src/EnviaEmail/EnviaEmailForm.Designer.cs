namespace EnviaEmail
{
    partial class EnviaEmailForm
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnviaEmailForm));
            this.tbSmtp = new System.Windows.Forms.TextBox();
            this.cbAutenticacao = new System.Windows.Forms.CheckBox();
            this.tbUsuario = new System.Windows.Forms.TextBox();
            this.tbSenha = new System.Windows.Forms.TextBox();
            this.tbDominio = new System.Windows.Forms.TextBox();
            this.tbPorta = new System.Windows.Forms.TextBox();
            this.cbSsl = new System.Windows.Forms.CheckBox();
            this.lbSMTP = new System.Windows.Forms.Label();
            this.lbUsuario = new System.Windows.Forms.Label();
            this.lbSenha = new System.Windows.Forms.Label();
            this.lbDominio = new System.Windows.Forms.Label();
            this.lbPorta = new System.Windows.Forms.Label();
            this.barra = new System.Windows.Forms.ToolStrip();
            this.barEnviar = new System.Windows.Forms.ToolStripButton();
            this.tbDe = new System.Windows.Forms.TextBox();
            this.tbPara = new System.Windows.Forms.TextBox();
            this.lbDe = new System.Windows.Forms.Label();
            this.lbPara = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbMensagem = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.cbConcluir = new System.Windows.Forms.CheckBox();
            this.toolTipTela = new System.Windows.Forms.ToolTip(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.barra.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSmtp
            // 
            this.tbSmtp.Location = new System.Drawing.Point(15, 56);
            this.tbSmtp.Name = "tbSmtp";
            this.tbSmtp.Size = new System.Drawing.Size(276, 20);
            this.tbSmtp.TabIndex = 0;
            this.tbSmtp.TextChanged += new System.EventHandler(this.tbSmtp_TextChanged);
            // 
            // cbAutenticacao
            // 
            this.cbAutenticacao.AutoSize = true;
            this.cbAutenticacao.Location = new System.Drawing.Point(15, 84);
            this.cbAutenticacao.Name = "cbAutenticacao";
            this.cbAutenticacao.Size = new System.Drawing.Size(222, 17);
            this.cbAutenticacao.TabIndex = 1;
            this.cbAutenticacao.Text = "Exige autenticação do servidor de e-mails";
            this.cbAutenticacao.UseVisualStyleBackColor = true;
            // 
            // tbUsuario
            // 
            this.tbUsuario.Location = new System.Drawing.Point(15, 122);
            this.tbUsuario.Name = "tbUsuario";
            this.tbUsuario.Size = new System.Drawing.Size(276, 20);
            this.tbUsuario.TabIndex = 2;
            this.toolTipTela.SetToolTip(this.tbUsuario, "Usuário do e-mail");
            this.tbUsuario.TextChanged += new System.EventHandler(this.tbUsuario_TextChanged);
            // 
            // tbSenha
            // 
            this.tbSenha.Location = new System.Drawing.Point(15, 161);
            this.tbSenha.Name = "tbSenha";
            this.tbSenha.Size = new System.Drawing.Size(276, 20);
            this.tbSenha.TabIndex = 3;
            this.toolTipTela.SetToolTip(this.tbSenha, "Senha do usuário do e-mail");
            this.tbSenha.UseSystemPasswordChar = true;
            this.tbSenha.TextChanged += new System.EventHandler(this.tbSenha_TextChanged);
            // 
            // tbDominio
            // 
            this.tbDominio.Location = new System.Drawing.Point(15, 203);
            this.tbDominio.Name = "tbDominio";
            this.tbDominio.Size = new System.Drawing.Size(276, 20);
            this.tbDominio.TabIndex = 4;
            // 
            // tbPorta
            // 
            this.tbPorta.Location = new System.Drawing.Point(15, 242);
            this.tbPorta.Name = "tbPorta";
            this.tbPorta.Size = new System.Drawing.Size(133, 20);
            this.tbPorta.TabIndex = 5;
            this.tbPorta.TextChanged += new System.EventHandler(this.tbPorta_TextChanged);
            this.tbPorta.Leave += new System.EventHandler(this.tbPorta_Leave);
            // 
            // cbSsl
            // 
            this.cbSsl.AutoSize = true;
            this.cbSsl.Location = new System.Drawing.Point(165, 245);
            this.cbSsl.Name = "cbSsl";
            this.cbSsl.Size = new System.Drawing.Size(77, 17);
            this.cbSsl.TabIndex = 6;
            this.cbSsl.Text = "SSL / TLS";
            this.cbSsl.UseVisualStyleBackColor = true;
            // 
            // lbSMTP
            // 
            this.lbSMTP.AutoSize = true;
            this.lbSMTP.Location = new System.Drawing.Point(12, 40);
            this.lbSMTP.Name = "lbSMTP";
            this.lbSMTP.Size = new System.Drawing.Size(191, 13);
            this.lbSMTP.TabIndex = 7;
            this.lbSMTP.Text = "Servidor SMTP (para envio de e-mails):";
            // 
            // lbUsuario
            // 
            this.lbUsuario.AutoSize = true;
            this.lbUsuario.Location = new System.Drawing.Point(12, 106);
            this.lbUsuario.Name = "lbUsuario";
            this.lbUsuario.Size = new System.Drawing.Size(46, 13);
            this.lbUsuario.TabIndex = 8;
            this.lbUsuario.Text = "Usuário:";
            // 
            // lbSenha
            // 
            this.lbSenha.AutoSize = true;
            this.lbSenha.Location = new System.Drawing.Point(12, 145);
            this.lbSenha.Name = "lbSenha";
            this.lbSenha.Size = new System.Drawing.Size(41, 13);
            this.lbSenha.TabIndex = 9;
            this.lbSenha.Text = "Senha:";
            // 
            // lbDominio
            // 
            this.lbDominio.AutoSize = true;
            this.lbDominio.Location = new System.Drawing.Point(12, 187);
            this.lbDominio.Name = "lbDominio";
            this.lbDominio.Size = new System.Drawing.Size(50, 13);
            this.lbDominio.TabIndex = 10;
            this.lbDominio.Text = "Domínio:";
            // 
            // lbPorta
            // 
            this.lbPorta.AutoSize = true;
            this.lbPorta.Location = new System.Drawing.Point(12, 226);
            this.lbPorta.Name = "lbPorta";
            this.lbPorta.Size = new System.Drawing.Size(35, 13);
            this.lbPorta.TabIndex = 11;
            this.lbPorta.Text = "Porta:";
            // 
            // barra
            // 
            this.barra.AllowMerge = false;
            this.barra.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.barra.BackColor = System.Drawing.Color.WhiteSmoke;
            this.barra.Dock = System.Windows.Forms.DockStyle.None;
            this.barra.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.barEnviar});
            this.barra.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.barra.Location = new System.Drawing.Point(89, 415);
            this.barra.Name = "barra";
            this.barra.Size = new System.Drawing.Size(97, 23);
            this.barra.TabIndex = 12;
            this.barra.Text = "toolStrip1";
            // 
            // barEnviar
            // 
            this.barEnviar.Image = global::TestaEmailGlobal.Properties.Resources.mn_enviarmsg;
            this.barEnviar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.barEnviar.Name = "barEnviar";
            this.barEnviar.Size = new System.Drawing.Size(96, 20);
            this.barEnviar.Text = "Enviar e-mail";
            this.barEnviar.Click += new System.EventHandler(this.barEnviar_Click);
            // 
            // tbDe
            // 
            this.tbDe.Location = new System.Drawing.Point(15, 291);
            this.tbDe.Name = "tbDe";
            this.tbDe.Size = new System.Drawing.Size(276, 20);
            this.tbDe.TabIndex = 13;
            this.tbDe.TextChanged += new System.EventHandler(this.tbDe_TextChanged);
            this.tbDe.Leave += new System.EventHandler(this.tbDe_Leave);
            // 
            // tbPara
            // 
            this.tbPara.Location = new System.Drawing.Point(15, 333);
            this.tbPara.Name = "tbPara";
            this.tbPara.Size = new System.Drawing.Size(276, 20);
            this.tbPara.TabIndex = 14;
            this.tbPara.TextChanged += new System.EventHandler(this.tbPara_TextChanged);
            this.tbPara.Leave += new System.EventHandler(this.tbPara_Leave);
            // 
            // lbDe
            // 
            this.lbDe.AutoSize = true;
            this.lbDe.Location = new System.Drawing.Point(12, 275);
            this.lbDe.Name = "lbDe";
            this.lbDe.Size = new System.Drawing.Size(24, 13);
            this.lbDe.TabIndex = 15;
            this.lbDe.Text = "De:";
            // 
            // lbPara
            // 
            this.lbPara.AutoSize = true;
            this.lbPara.Location = new System.Drawing.Point(12, 317);
            this.lbPara.Name = "lbPara";
            this.lbPara.Size = new System.Drawing.Size(32, 13);
            this.lbPara.TabIndex = 16;
            this.lbPara.Text = "Para:";
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.LawnGreen;
            this.progressBar1.Location = new System.Drawing.Point(23, 390);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(243, 14);
            this.progressBar1.TabIndex = 17;
            this.progressBar1.UseWaitCursor = true;
            // 
            // lbMensagem
            // 
            this.lbMensagem.AutoSize = true;
            this.lbMensagem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lbMensagem.Location = new System.Drawing.Point(12, 391);
            this.lbMensagem.Name = "lbMensagem";
            this.lbMensagem.Size = new System.Drawing.Size(285, 13);
            this.lbMensagem.TabIndex = 18;
            this.lbMensagem.Text = "Processo concluído! Verifique o log na pasta do aplicativo.";
            // 
            // timer
            // 
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // cbConcluir
            // 
            this.cbConcluir.AutoSize = true;
            this.cbConcluir.Location = new System.Drawing.Point(15, 360);
            this.cbConcluir.Name = "cbConcluir";
            this.cbConcluir.Size = new System.Drawing.Size(231, 17);
            this.cbConcluir.TabIndex = 19;
            this.cbConcluir.Text = "Concluir na primeira tentativa bem sucedida";
            this.toolTipTela.SetToolTip(this.cbConcluir, "Marque para que o processo seja concluído na primeira tentativa bem sucedida de e" +
                    "nvio de e-mail");
            this.cbConcluir.UseVisualStyleBackColor = true;
            this.cbConcluir.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(15, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(276, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "Sobre o Aplicativo";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.barInformacoes_Click);
            // 
            // EnviaEmailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(303, 447);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cbConcluir);
            this.Controls.Add(this.lbMensagem);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lbPara);
            this.Controls.Add(this.lbDe);
            this.Controls.Add(this.tbPara);
            this.Controls.Add(this.tbDe);
            this.Controls.Add(this.barra);
            this.Controls.Add(this.lbPorta);
            this.Controls.Add(this.lbDominio);
            this.Controls.Add(this.lbSenha);
            this.Controls.Add(this.lbUsuario);
            this.Controls.Add(this.lbSMTP);
            this.Controls.Add(this.cbSsl);
            this.Controls.Add(this.tbPorta);
            this.Controls.Add(this.tbDominio);
            this.Controls.Add(this.tbSenha);
            this.Controls.Add(this.tbUsuario);
            this.Controls.Add(this.cbAutenticacao);
            this.Controls.Add(this.tbSmtp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(319, 486);
            this.MinimumSize = new System.Drawing.Size(319, 486);
            this.Name = "EnviaEmailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Testa e-mail global";
            this.Load += new System.EventHandler(this.EnviaEmailForm_Load);
            this.barra.ResumeLayout(false);
            this.barra.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
