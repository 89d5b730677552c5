using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Mail;
using System.IO;

namespace EnviaEmail
{
    public partial class EnviaEmailForm : Form
    {
        /// <summary>
        /// Red/green/blue channels for the fade of lbMensagem in timer_Tick. barEnviar_Click seeds
        /// them at 30/70/30, and each tick raises every channel below 255 by one.
        /// </summary>
        public int verde { get; set; }
        public int azul { get; set; }
        public int vermelho { get; set; }

        private const string caminhoLog = "Log.txt";
        private const string caminhoConfig = "Config.txt";

        public EnviaEmailForm()
        {
            InitializeComponent();
        }

        public void EnviaEmail()
        {
            string de = tbDe.Text;
            string para = tbPara.Text;
            string assunto = "Teste de e-mail";
            string servidor = tbSmtp.Text;
            string dominio;
            string credencial;
            string porta = tbPorta.Text;

            //Envia mensagem texto
            string mensagem = "Teste de envio de mensagem";

            bool envio = false;

            // The constructor throws FormatException on a malformed address or ArgumentException
            // on an empty one. This line sits outside every try, so it ends the whole run, and
            // barEnviar_Click catches the FormatException.
            MailMessage m = new MailMessage(de, para, assunto, mensagem);

            m.From = new MailAddress(de);
            SmtpClient c = new SmtpClient(servidor, 25);

            // The file is created here if it does not exist. The StreamWriter below would create
            // it anyway.
            if (!File.Exists(caminhoLog))
            {
                File.Create(caminhoLog).Close();
            }

            // StreamWriter with only a path overwrites the file, so the log holds just the latest
            // run.
            using (StreamWriter log = new StreamWriter(caminhoLog))
            {
                // Two passes over the port: pass 0 uses 25 and logs it as "Padrão", pass 1 uses
                // tbPorta. If int.Parse fails on pass 1, the error is shown and that pass is
                // skipped.
                for (int passagem_porta = 0; passagem_porta < 2; passagem_porta++)
                {
                    if (passagem_porta == 0)
                    {
                        try
                        {
                            c.Dispose();
                            c = new SmtpClient(servidor, 25);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString());
                        }

                        porta = "Padrão";
                    }
                    else
                    {
                        try
                        {
                            c.Dispose();
                            c = new SmtpClient(servidor, int.Parse(tbPorta.Text));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString());
                            continue;
                        }
                        porta = tbPorta.Text;
                    }

                    // Three credential forms: 0 is the Windows logon credentials, 1 is user and
                    // password, 2 is user, password and domain. The strings put in dominio and
                    // credencial are labels for the log only and are never sent.
                    for (int conf_credencial = 0; conf_credencial < 3; conf_credencial++)
                    {
                        if (conf_credencial == 0)
                        {
                            try
                            {
                                c.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }

                            dominio = "Não informado";
                            credencial = "Não informado";
                        }
                        else if (conf_credencial == 1)
                        {
                            try
                            {
                                c.Credentials = new System.Net.NetworkCredential(tbUsuario.Text, tbSenha.Text);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                            dominio = "Não informado";
                            credencial = "Informado";
                        }
                        else
                        {
                            try
                            {
                                c.Credentials = new System.Net.NetworkCredential(tbUsuario.Text, tbSenha.Text, tbDominio.Text);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                            dominio = tbDominio.Text;
                            credencial = "Informado";
                        }

                        // Each credential form is tried first with SSL on and then off. The flag
                        // is set on the same client object before every Send.
                        for (int ssl = 0; ssl < 2; ssl++)
                        {
                            string strSsl;
                            if (ssl == 0)
                            {
                                c.EnableSsl = true;
                                strSsl = "Sim";
                            }
                            else
                            {
                                c.EnableSsl = false;
                                strSsl = "Não";
                            }

                            try
                            {
                                // When cbConcluir is checked, the first successful send sets
                                // envio. All later combinations are then skipped silently and
                                // nothing is logged for them.
                                if (!envio)
                                {
                                    // The bar advances 8 per attempt. There are 2 ports x 3
                                    // credential forms x 2 SSL settings = 12 attempts, so a full
                                    // run adds 96. Once envio is set, the remaining attempts skip
                                    // this line too.
                                    progressBar1.Increment(8);
                                    c.Send(m);

                                    log.WriteLine("**ENVIADO COM A SEGUINTE CONFIGURAÇÃO");
                                    log.WriteLine(string.Format("**Porta = {0}", porta));
                                    log.WriteLine(string.Format("**Domínio = {0}", dominio));
                                    log.WriteLine(string.Format("**Usuário e senha = {0}", credencial));
                                    log.WriteLine(string.Format("**SSL = {0}", strSsl));
                                    log.WriteLine("");
                                    log.WriteLine("");
                                    log.WriteLine("");

                                    if (cbConcluir.Checked)
                                        envio = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                log.WriteLine("NÃO ENVIADO COM A SEGUINTE CONFIGURAÇÃO:");
                                log.WriteLine(string.Format("Porta = {0}", porta));
                                log.WriteLine(string.Format("Domínio = {0}", dominio));
                                log.WriteLine(string.Format("Usuário e senha = {0}", credencial));
                                log.WriteLine(string.Format("SSL = {0}", strSsl));
                                log.WriteLine("MENSAGEM");
                                log.WriteLine("=====================================");
                                log.WriteLine(ex.ToString());
                                log.WriteLine("=====================================");
                                log.WriteLine("");
                                log.WriteLine("");
                                log.WriteLine("");
                            }
                        }
                    }
                }
            }

            c.Dispose();
            m.Dispose();
        }

        public bool ValidaMail(string email, int tooltipX, int tooltipY)
        {
            int tamanhoEmail;
            int arroba = 0;
            int pontoFinal = 0;
            int qtdArroba = 0;

            tamanhoEmail = email.Length;

            for (int i = 0; i < tamanhoEmail; i++)
            {
                if (email[i] == '@' && i > 0 && i < (tamanhoEmail - 4))
                {
                    arroba += 1;
                }

                if (email[i] == '@')
                {
                    qtdArroba += 1;
                }

                if (email[i] == '.' && i > email.IndexOf('@') && i < tamanhoEmail - 2)
                {
                    pontoFinal += 1;
                }
            }

            // Valid means exactly one '@' overall, that '@' placed as above, and the dot placed as
            // above. When it fails, the only effect is the balloon tooltip. Callers ignore the
            // return value.
            if (qtdArroba == 1 && arroba > 0 && pontoFinal > 0)
            {
                return true;
            }
            else
            {
                ToolTip tp = new ToolTip(components);
                tp.IsBalloon = true;
                tp.Show("Aparentemente este e-mail está em um formato inválido, favor verificar.", this, tooltipX, tooltipY, 5000);

                return false;
            }
        }

        private void barEnviar_Click(object sender, EventArgs e)
        {
            // Every field except domain must be filled, including password, even though credential
            // form 0 does not use it.
            if (!(tbSmtp.Text == string.Empty || tbUsuario.Text == string.Empty || tbSenha.Text == string.Empty || tbPorta.Text == string.Empty
                || tbDe.Text == string.Empty || tbPara.Text == string.Empty))
            {
                verde = 70;
                vermelho = 30;
                azul = 30;

                lbMensagem.Visible = false;
                progressBar1.Value = 0;
                progressBar1.Show();
                try
                {
                    this.EnviaEmail();
                }
                // A malformed address stops the run before the log is opened; nothing is saved.
                catch (FormatException)
                {
                    progressBar1.Hide();
                    MessageBox.Show("Aparentemente este e-mail está em um formato inválido, favor verificar.", "Mensagem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                progressBar1.Hide();
                lbMensagem.Visible = true;
                timer.Interval = 50;
                timer.Enabled = true;

                lbSMTP.ForeColor = Color.Black;
                lbUsuario.ForeColor = Color.Black;
                lbSenha.ForeColor = Color.Black;
                lbPorta.ForeColor = Color.Black;
                lbDe.ForeColor = Color.Black;
                lbPara.ForeColor = Color.Black;

                // This opens the log with the program associated with .txt. The path is relative,
                // so it resolves against the current working directory.
                System.Diagnostics.Process.Start(caminhoLog);

                // The settings are saved only after a run, and never when a field is missing.
                SalvaConfiguracoes();
            }
            else
            {
                MessageBox.Show("Existem campos obrigatórios não preenchidos.", "Mensagem", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (tbSmtp.Text == string.Empty)
                    lbSMTP.ForeColor = Color.Red;
                else
                    lbSMTP.ForeColor = Color.Black;

                if (tbUsuario.Text == string.Empty)
                    lbUsuario.ForeColor = Color.Red;
                else
                    lbUsuario.ForeColor = Color.Black;

                if (tbSenha.Text == string.Empty)
                    lbSenha.ForeColor = Color.Red;
                else
                    lbSenha.ForeColor = Color.Black;

                if (tbPorta.Text == string.Empty)
                    lbPorta.ForeColor = Color.Red;
                else
                    lbPorta.ForeColor = Color.Black;

                if (tbDe.Text == string.Empty)
                    lbDe.ForeColor = Color.Red;
                else
                    lbDe.ForeColor = Color.Black;

                if (tbPara.Text == string.Empty)
                    lbPara.ForeColor = Color.Red;
                else
                    lbPara.ForeColor = Color.Black;
            }
        }

        private void SalvaConfiguracoes()
        {
            if (!File.Exists(caminhoConfig))
                File.Create(caminhoConfig).Close();

            using (StreamWriter config = new StreamWriter(caminhoConfig))
            {
                config.WriteLine(tbSmtp.Text);
                config.WriteLine(tbUsuario.Text);
                // The password line is written empty to keep the six-line layout that
                // EnviaEmailForm_Load reads back by position. Reordering these lines breaks
                // loading.
                config.WriteLine(string.Empty);
                config.WriteLine(tbPorta.Text);
                config.WriteLine(tbDe.Text);
                config.WriteLine(tbPara.Text);
            }
        }

        private void EnviaEmailForm_Load(object sender, EventArgs e)
        {
            lbMensagem.Visible = false;
            progressBar1.Hide();

            if (File.Exists(caminhoConfig))
            {
                using (StreamReader configuracao = new StreamReader(caminhoConfig))
                {
                    tbSmtp.Text = configuracao.ReadLine();
                    tbUsuario.Text = configuracao.ReadLine();
                    // This reads the empty line saved in place of the password. ReadLine returns
                    // null past the end of a shorter file, and assigning null to Text leaves an
                    // empty box.
                    tbSenha.Text = configuracao.ReadLine();
                    tbPorta.Text = configuracao.ReadLine();
                    tbDe.Text = configuracao.ReadLine();
                    tbPara.Text = configuracao.ReadLine();
                }
            }

            // This first tick comes 2 s after load and prompts for the first empty field. If every
            // field was restored, it starts the colour fade.
            timer.Interval = 2000;
            timer.Enabled = true;

            this.Text = this.Text + " " + Application.ProductVersion;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick prompts for only the first empty field, in form order, and then stops the
            // timer. A TextChanged event restarts it.
            if (tbSmtp.Text == string.Empty)
            {
                ToolTip tp = new ToolTip(components);
                tp.IsBalloon = true;
                tp.Show("Informe o servidor SMTP", this, 220, 10, 5000);

                timer.Enabled = false;
            }
            else if (tbUsuario.Text == string.Empty)
            {
                ToolTip tp = new ToolTip(components);
                tp.IsBalloon = true;
                tp.Show("Informe o usuário do e-mail", this, 50, 70, 3000);

                timer.Enabled = false;
            }
            else if (tbSenha.Text == string.Empty)
            {
                ToolTip tp = new ToolTip(components);
                tp.IsBalloon = true;
                tp.Show("Informe a senha do e-mail", this, 200, 70, 3000);

                timer.Enabled = false;
            }
            else if (tbPorta.Text == string.Empty)
            {
                ToolTip tp = new ToolTip(components);
                tp.IsBalloon = true;
                tp.Show("Informe a Porta para o envio de e-mail", this, 80, 140, 3000);

                timer.Enabled = false;
            }
            else if (tbDe.Text == string.Empty)
            {
                ToolTip tp = new ToolTip(components);
                tp.IsBalloon = true;
                tp.Show("Informe o e-mail que fará o envio da mensagem", this, 80, 180, 3000);

                timer.Enabled = false;
            }
            else if (tbPara.Text == string.Empty)
            {
                ToolTip tp = new ToolTip(components);
                tp.IsBalloon = true;
                tp.Show("Informe o e-mail que receberá a mensagem (pode ser o próprio e-mail de envio)", this, 80, 220, 3000);

                timer.Enabled = false;
            }
            else
            {
                lbMensagem.ForeColor = Color.FromArgb(vermelho, verde, azul);

                if (verde != 255)
                {
                    verde += 1;
                }

                if (vermelho != 255)
                {
                    vermelho += 1;
                }

                if (azul != 255)
                {
                    azul += 1;
                }

                // The three channels rise together but from different seeds. Red starts at 30, so
                // it reaches 255 after 225 ticks, while green, starting at 70, is already held at
                // 255. Timing the stop on red means all channels have finished.
                if (vermelho == 255)
                {
                    timer.Enabled = false;
                }
            }
        }

        private void tbSmtp_TextChanged(object sender, EventArgs e)
        {
            // Every edit restarts the timer. The prompt therefore appears only after a pause in
            // typing: 6 s for the server field, 5 s for the rest.
            timer.Interval = 6000;
            timer.Enabled = true;
        }

        private void tbUsuario_TextChanged(object sender, EventArgs e)
        {
            timer.Interval = 5000;
            timer.Enabled = true;
        }

        private void tbSenha_TextChanged(object sender, EventArgs e)
        {
            timer.Interval = 5000;
            timer.Enabled = true;

        }

        private void tbPorta_TextChanged(object sender, EventArgs e)
        {
            timer.Interval = 5000;
            timer.Enabled = true;
        }

        private void tbDe_TextChanged(object sender, EventArgs e)
        {
            timer.Interval = 5000;
            timer.Enabled = true;
        }

        private void tbPara_TextChanged(object sender, EventArgs e)
        {
            timer.Interval = 5000;
            timer.Enabled = true;
        }

        private void tbDe_Leave(object sender, EventArgs e)
        {
            ValidaMail(tbDe.Text, 80, 180);
        }

        private void tbPara_Leave(object sender, EventArgs e)
        {
            ValidaMail(tbPara.Text, 80, 220);
        }

        private void tbPorta_Leave(object sender, EventArgs e)
        {
            // The tooltip and refocus fire once for each non-digit character. An empty port passes
            // this check. It is caught only when sending.
            for (int i = 0; i < tbPorta.Text.Length; i++)
            {
                if (!(Char.IsDigit(tbPorta.Text[i])))
                {
                    ToolTip tp = new ToolTip(components);
                    tp.IsBalloon = true;
                    tp.Show("Esta porta é inválida, favor informar um valor numérico", this, 80, 140, 4000);
                    tbPorta.Focus();
                    
                    // This stops the timer so the fade or a field prompt does not appear over the
                    // port warning.
                    timer.Enabled = false;
                }

            }
        }

        private void barInformacoes_Click(object sender, EventArgs e)
        {
            InformacoesForm info = new InformacoesForm();
            info.ShowDialog();
        }
    }
}
