/*
 * Runs a grid of test sends through an SMTP server and logs every outcome, using the server, user,
 * password, domain, port, sender and recipient typed into the form. The send button checks that
 * the required fields are filled, then EnviaEmail tries 2 port choices × 3 credential modes × 2
 * SSL settings, twelve attempts on one SmtpClient, and writes one block per attempt to Log.txt.
 * After the run the log is opened in its associated program, and the fields are written to
 * Config.txt with a blank line in the password slot; the Load handler reads them back in the same
 * order. One timer is shared by two jobs: each tick either shows a balloon hint for the first
 * empty field and stops, or, once all fields are filled, fades the status label colour one step
 * through the verde, vermelho and azul properties. The text-change and Leave handlers restart that
 * timer or check a single field.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;
using TestaEmailGlobal;
using System.Net;

namespace EnviaEmail
{
    public partial class EnviaEmailForm : Form
    {
        /// <summary>
        /// Relative path, so it resolves against the process working directory; the same name is
        /// later handed to Process.Start to open the log.
        /// </summary>
        private const string caminhoLog = "Log.txt";
        /// <summary>
        /// Holds one value per line in a fixed order that SalvaConfiguracoes writes and
        /// EnviaEmailForm_Load reads back; the two methods must change together.
        /// </summary>
        private const string caminhoConfig = "Config.txt";

        private TextBox tbSmtp;
        private CheckBox cbAutenticacao;
        private TextBox tbUsuario;
        private TextBox tbSenha;
        private TextBox tbDominio;
        private TextBox tbPorta;
        private CheckBox cbSsl;
        private Label lbSMTP;
        private Label lbUsuario;
        private Label lbSenha;
        private Label lbDominio;
        private Label lbPorta;
        private ToolStrip barra;
        private ToolStripButton barEnviar;
        private TextBox tbDe;
        private TextBox tbPara;
        private Label lbDe;
        private Label lbPara;
        /// <summary>
        /// Advanced 8 per attempt during EnviaEmail; with the designer's default range of 0 to 100,
        /// twelve attempts reach 96.
        /// </summary>
        private ProgressBar progressBar1;
        private Label lbMensagem;
        /// <summary>
        /// Shared between the empty-field hints and the status label fade, so any handler that sets
        /// Interval or Enabled also changes the other job.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// When checked, the first successful send sets saida in EnviaEmail and the remaining
        /// attempts are skipped.
        /// </summary>
        private CheckBox cbConcluir;
        private ToolTip toolTipTela;
        private Button button1;
        /// <summary>
        /// Red, green and blue components passed to Color.FromArgb in timer_Tick; barEnviar_Click
        /// seeds them and each tick steps them toward 255.
        /// </summary>
        public int verde { get; set; }
        public int azul { get; set; }
        public int vermelho { get; set; }

        /// <summary>
        /// AbrirFormInformacoes opens its form modally, so it must be closed before the constructor
        /// returns and this form can appear.
        /// </summary>
        public EnviaEmailForm()
        {
            InitializeComponent();
            AbrirFormInformacoes();
        }

        /// <summary>
        /// Runs synchronously on the UI thread; the three nested loops give 2 × 3 × 2 = 12 attempts
        /// in a fixed order, port outermost and SSL innermost, all reusing one MailMessage.
        /// </summary>
        public void EnviaEmail()
        {
            string de = tbDe.Text;
            string para = tbPara.Text;
            string assunto = "Teste de e-mail";
            string smtp = tbSmtp.Text;
            string porta = tbPorta.Text;
            string mensagem = "Teste de envio de mensagem";
            // Becomes true only after a success while cbConcluir is checked; from then on each
            // remaining attempt does nothing and writes nothing to the log.
            bool saida = false;
            
            // MailMessage parses the From and To addresses here, before any try block and before
            // the log is opened; a malformed one throws FormatException, which barEnviar_Click
            // catches.
            MailMessage objEmail = new MailMessage(de, para, assunto, mensagem);
            // Placeholder client; the first port pass replaces it with an identical one on port
            // 25.
            SmtpClient smtpClient = new SmtpClient(smtp, 25);

            //Verifica se o arquivo existe e cria se não existir
            if (!File.Exists(caminhoLog))
            {
                File.Create(caminhoLog).Close();
            }

            // This constructor truncates an existing file, so the log holds only the latest run;
            // disposing the writer at the end of the using block flushes all blocks.
            using (StreamWriter sw = new StreamWriter(caminhoLog))
            {
                //Repete duas vezes, usando a porta padrão ou a porta informada
                for (int passagem_porta = 0; passagem_porta < 2; passagem_porta++)
                {
                    //Define a porta padrão ou a porta informada
                    if (passagem_porta == 0)
                    {

                        // Pass 0 uses the standard SMTP port 25, and the log labels it "Padrão"
                        // rather than a number.
                        try
                        {
                            smtpClient.Dispose();
                            smtpClient = new SmtpClient(smtp, 25);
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
                            smtpClient.Dispose();
                            // A non-numeric or out-of-range port makes this throw; the exception
                            // is shown in a message box and the typed port's pass is skipped.
                            smtpClient = new SmtpClient(smtp, int.Parse(tbPorta.Text));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString());
                            continue;
                        }

                        porta = tbPorta.Text;
                    }

                    //Repete três vezes, usando: sem autenticação, com autenticação ou com autenticação e domínio definido
                    for (int conf_credencial = 0; conf_credencial < 3; conf_credencial++)
                    {
                        // These strings only label the log entry; the actual credential is set on
                        // smtpClient below.
                        string dominio;
                        string credencial;

                        //Verifica as configurações de autenticação (pode ser que o servidor de e-mail não exija nenhum tipo de autenticação ou exija apenas o usuário)
                        if (conf_credencial == 0)
                        {

                            // Mode 0 uses the Windows account that runs the process, not the typed
                            // user, so the log records the credential as not provided.
                            try
                            {
                                //Usando o usuário atual (no caso do log será o usuário que está rodando o aplicativo)
                                smtpClient.Credentials = CredentialCache.DefaultNetworkCredentials;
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
                                //Se o servidor exigir autenticação usará a autenticação informada pelo usuário
                                smtpClient.Credentials = new NetworkCredential(tbUsuario.Text, tbSenha.Text);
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
                            // Mode 2 passes the typed domain even when it is empty, and that raw
                            // text is what the log records.
                            try
                            {
                                //Se o servidor exigir autenticação usará a autenticação informada pelo usuário, mas também usará um domínio, caso informado
                                smtpClient.Credentials = new NetworkCredential(tbUsuario.Text, tbSenha.Text, tbDominio.Text);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }

                            dominio = tbDominio.Text;
                            credencial = "Informado";
                        }

                        //Repete duas vezes usando e sem usar SSL ou TLS (dependendo do tipo de conexão do servidor)
                        for (int Ssl = 0; Ssl < 2; Ssl++)
                        {
                            string strSsl;

                            //Testa primeiro usando SSL ou TLS
                            if (Ssl == 0)
                            {
                                // Each credential mode is tried with SSL first and then without,
                                // on the same client, so EnableSsl must be set on every attempt.
                                smtpClient.EnableSsl = true;
                                strSsl = "Sim";
                            }
                            else
                            {
                                //e depois sem
                                smtpClient.EnableSsl = false;
                                strSsl = "Não";
                            }

                            //Testa o envio somente se nunca houve um envio com sucesso e / ou
                            //se não for marcado para terminar assim que o primeiro envio for com sucesso

                            try
                            {
                                // The check sits inside the try, so when saida is true nothing
                                // throws and no log block is written for the skipped attempt.
                                if (!saida)
                                {

                                    // Incremented before Send, so a failed attempt also advances
                                    // the bar.
                                    progressBar1.Increment(8);
                                    // Any failure here, such as a refused connection, a rejected
                                    // login or an SSL handshake error, jumps to the catch and is
                                    // logged instead of shown.
                                    smtpClient.Send(objEmail);
                                    sw.WriteLine("**ENVIADO COM A SEGUINTE CONFIGURAÇÃO");
                                    sw.WriteLine(string.Format("**Porta = {0}", porta));
                                    sw.WriteLine(string.Format("**Domínio = {0}", dominio));
                                    sw.WriteLine(string.Format("**Usuário e senha = {0}", credencial));
                                    sw.WriteLine(string.Format("**SSL = {0}", strSsl));
                                    sw.WriteLine("");
                                    sw.WriteLine("");
                                    sw.WriteLine("");

                                    //Se tiver marcado, aqui finaliza a execução...
                                    if (cbConcluir.Checked)
                                        saida = true;
                                }
                            }

                            //Se ocorrer erro durante o envio...
                            catch (System.Exception ex) {
                                // Failure blocks have no leading asterisks and end with a colon,
                                // so they can be told apart from success blocks when reading the
                                // log.
                                sw.WriteLine("NÃO ENVIADO COM A SEGUINTE CONFIGURAÇÃO:");
                                sw.WriteLine(string.Format("Porta = {0}", porta));
                                sw.WriteLine(string.Format("Domínio = {0}", dominio));
                                sw.WriteLine(string.Format("Usuário e senha = {0}", credencial));
                                sw.WriteLine(string.Format("SSL = {0}", strSsl));

                                //...salva no log qual foi o erro
                                sw.WriteLine("MENSAGEM");
                                sw.WriteLine("=====================================");
                                // ToString includes the exception type, message, any inner
                                // exceptions and the stack trace.
                                sw.WriteLine(ex.ToString());
                                sw.WriteLine("=====================================");
                                sw.WriteLine("");
                                sw.WriteLine("");
                                sw.WriteLine("");

                            }
                        }
                    }
                }
            }

            smtpClient.Dispose();
            objEmail.Dispose();
        }

        public bool ValidaMail(string email, int tooltipX, int tooltipY){
            int tamanho, nome = 0, dominio = 0, qtdArroba = 0;
            //VERIFICA O TAMANHO DO E-MAIL RECEBIDO
            tamanho = email.Length;
            //REALIZA A TROCA DE CARACTER PARA CARACTER E COMPARA O SEU VALOR ASCII
            for (int i = 0; i < tamanho; i++)
            {
                // The upper bound leaves at least four characters after the '@', room for
                // something like "b.br".
                if (email[i] == '@' && i > 0 && i < tamanho - 4)
                {
                    nome++; //SE FOR @ E NÃO FOR O PRIMEIRO DIGITO OU O ÚLTIMO ENTÃO FOI APROVADO NO TESTE DE DOMINIO
                }
                if (email[i] == '@')
                {
                    // Counted separately from nome so that a second '@' anywhere fails the
                    // qtdArroba == 1 check.
                    qtdArroba++;
                }
                if (email[i] == '.' && i > email.IndexOf('@') && i < tamanho - 2)
                {
                    dominio++; //SE FOR . DEPOIS DO @ E SEGUIDO DE AO MENOS DOIS CARACTERES PASSA NO TESTE
                }
            }
            //SE FOR 1 CARACTER @ DEPOIS PASSA NO TESTE
            if (qtdArroba == 1 && nome > 0 && dominio > 0)
            {
                return true;
            }
            else
            {
                //Envia uma dica de erro para o usuário
                ToolTip dicas = new ToolTip(components);
                // The x and y values are in this form's client coordinates; each caller passes a
                // point near its own field.
                dicas.IsBalloon = true;
                dicas.Show("Aparentemente este e-mail está em um formato inválido, favor verificar.", this, tooltipX, tooltipY, 5000);
                return false;
            }
        }

        /// <summary>
        /// Only the domain is optional; when any required field is empty, every label is
        /// recoloured, red for empty and black for filled, so the colours left over from an earlier
        /// click are replaced.
        /// </summary>
        private void barEnviar_Click(object sender, EventArgs e)
        {
            //Se algum campo estiver vazio, informa ao usuário
            if (tbSmtp.Text == string.Empty || tbUsuario.Text == string.Empty || tbSenha.Text == string.Empty ||
                tbPorta.Text == string.Empty || tbDe.Text == string.Empty || tbPara.Text == string.Empty)
            {
                // The message box is modal, so the labels turn red only after it is dismissed.
                MessageBox.Show("Existem campos obrigatórios não preenchidos.", "Mensagem",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                if (tbSmtp.Text == string.Empty)
                {
                    lbSMTP.ForeColor = Color.Red;
                }
                else
                {
                    lbSMTP.ForeColor = Color.Black;
                }
                if (tbUsuario.Text == string.Empty)
                {
                    lbUsuario.ForeColor = Color.Red;
                }
                else
                {
                    lbUsuario.ForeColor = Color.Black;
                }
                if (tbSenha.Text == string.Empty)
                {
                    lbSenha.ForeColor = Color.Red;
                }
                else
                {
                    lbSenha.ForeColor = Color.Black;
                }
                if (tbPorta.Text == string.Empty)
                {
                    lbPorta.ForeColor = Color.Red;
                }
                else
                {
                    lbPorta.ForeColor = Color.Black;
                }
                if (tbDe.Text == string.Empty)
                {
                    lbDe.ForeColor = Color.Red;
                }
                else
                {
                    lbDe.ForeColor = Color.Black;
                }
                if (tbPara.Text == string.Empty)
                {
                    lbPara.ForeColor = Color.Red;
                }
                else
                {
                    lbPara.ForeColor = Color.Black;
                }
            }

            //Caso nenhum campo esteja vazio, processa o envio
            else
            {
                // Dark green start for the fade. After EnviaEmail returns, a 50 ms tick raises all
                // three components by one per tick (green stops at 255), and the timer stops once
                // red reaches 255, after 225 ticks or about 11 seconds, with the last colour drawn
                // at (254, 255, 254).
                verde = 70;
                vermelho = 30;
                azul = 30;
                //Esconde o status de conclusão
                lbMensagem.Visible = false;
                //Mostra a barra de envio
                progressBar1.Value = 0;
                progressBar1.Show();

                //Faz o processamento
                //Faz o teste com e sem porta, com e sem autenticação, com e sem usar SSL ou TSL
                //Realiza o envio do e-mail (contém um log)
                try
                {
                    EnviaEmail();
                }
                // A malformed sender or recipient stops the run before the log is opened, so
                // nothing is logged or saved.
                catch (FormatException)
                {
                    progressBar1.Hide();
                    MessageBox.Show("Aparentemente este e-mail está em um formato inválido, favor verificar.", "Mensagem",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //Esconde a barra de envio (e de progresso)
                progressBar1.Hide();
                //Mostra o status de conclusão
                lbMensagem.Visible = true;
                //Define um intervalo inicial para mostrar a mensagem
                timer.Interval = 50;
                //Inicializa o timer
                timer.Enabled = true;

                //Caso o usuário tenha redefinido a formatação dos labels (removendo a cor vermelha) volta a cor preta
                lbSMTP.ForeColor = Color.Black;
                // Reached only after a successful validation, so this clears any red left by an
                // earlier click with empty fields.
                lbUsuario.ForeColor = Color.Black;
                lbSenha.ForeColor = Color.Black;
                lbPorta.ForeColor = Color.Black;
                lbDe.ForeColor = Color.Black;
                lbPara.ForeColor = Color.Black;

                //Abre o log em um novo processo (nova aba)
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", caminhoLog);
                else
                    System.Diagnostics.Process.Start(caminhoLog);

                //Salva as configurações que foram usadas para envio de e-mail
                SalvaConfiguracoes();
            }
        }

        /// <summary>
        /// The write order must match the ReadLine order in EnviaEmailForm_Load; the domain is not
        /// saved.
        /// </summary>
        private void SalvaConfiguracoes()
        {
            //Se o arquivo não existir cria ele
            if (!File.Exists(caminhoConfig))
                File.Create(caminhoConfig).Close();

            //Cria objeto para gravar as configurações no arquivo
            using (StreamWriter sw = new StreamWriter(caminhoConfig))
            {
                //Escreve as informações colocadas nas TextBox para o arquivo de configurações
                sw.WriteLine(tbSmtp.Text);
                sw.WriteLine(tbUsuario.Text);
                // An empty line keeps the password's slot so that the port, sender and recipient
                // still land on lines four to six.
                sw.WriteLine(string.Empty);
                sw.WriteLine(tbPorta.Text);
                sw.WriteLine(tbDe.Text);
                sw.WriteLine(tbPara.Text);
            }
        }
        /// <summary>
        /// Loading runs before the form is shown; the fields read here fire their TextChanged
        /// handlers.
        /// </summary>
        private void EnviaEmailForm_Load(object sender, EventArgs e)
        {
            //Esconde somente o texto que informa o status de conclusão
            lbMensagem.Visible = false;
            //Esconde a barra de progresso
            progressBar1.Hide();

            //Se o arquivo de configurações existir, preenche os campos com as configurações salvas no último envio
            if (File.Exists(caminhoConfig))
            {
                // Reads the lines in the order SalvaConfiguracoes writes them: server, user,
                // password slot, port, sender, recipient.
                using (StreamReader sr = new StreamReader(caminhoConfig))
                {
                    tbSmtp.Text = sr.ReadLine();
                    tbUsuario.Text = sr.ReadLine();
                    // The saved file holds an empty line here, so the password box comes up empty
                    // and must be retyped.
                    tbSenha.Text = sr.ReadLine();
                    tbPorta.Text = sr.ReadLine();
                    tbDe.Text = sr.ReadLine();
                    tbPara.Text = sr.ReadLine();
                }
            }

            //Dispara o timer que vai validar os preenchimentos dos campos (toda vez que a tela iniciar é como se o usuário tivesse clicado em algum lugar, mesmo se for minimizar a tela)
            timer.Interval = 2000;
            // Set after the fields are filled because their TextChanged handlers set 5 or 6 second
            // intervals; this 2 second interval overrides them for the first check.
            timer.Enabled = true;

            //Informa a versão do sistema para o usuário na label que é a ação padrão do Windows
            this.Text = this.Text + " " + Application.ProductVersion;
        }
        /// <summary>
        /// Checks the fields in tab order and shows a hint only for the first empty one, then stops
        /// the timer so the hint is not repeated every tick; the fade branch runs only when every
        /// required field is filled.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            //Verifica se o usuário preencheu SMTP e se não estiver preenchido alerta ele
            if (tbSmtp.Text == string.Empty)
            {
                // A new ToolTip is created per hint and released with the form's components, and
                // the last argument is how long the balloon stays, in milliseconds.
                ToolTip dicas = new ToolTip(components);
                dicas.IsBalloon = true;
                dicas.Show("Informe o servidor SMTP", this, 220, 10, 5000);
                timer.Enabled = false;
            }
            else
            {
                if (tbUsuario.Text == string.Empty)
                {
                    ToolTip dicas = new ToolTip(components);
                    dicas.IsBalloon = true;
                    dicas.Show("Informe o usuário do e-mail", this, 50, 70, 3000);
                    timer.Enabled = false;
                }
                else
                {
                    if (tbSenha.Text == string.Empty)
                    {
                        ToolTip dicas = new ToolTip(components);
                        dicas.IsBalloon = true;
                        dicas.Show("Informe a senha do e-mail", this, 200, 70, 3000);
                        timer.Enabled = false;
                    }
                    else
                    {
                        if (tbPorta.Text == string.Empty)
                        {
                            ToolTip dicas = new ToolTip(components);
                            dicas.IsBalloon = true;
                            dicas.Show("Informe a Porta para o envio de e-mail", this, 80, 140, 3000);
                            timer.Enabled = false;
                        }
                        else
                        {
                            if (tbDe.Text == string.Empty)
                            {
                                ToolTip dicas = new ToolTip(components);
                                dicas.IsBalloon = true;
                                dicas.Show("Informe o e-mail que fará o envio da mensagem", this, 80, 180, 3000);
                                timer.Enabled = false;
                            }
                            else
                            {
                                if (tbPara.Text == string.Empty)
                                {
                                    ToolTip dicas = new ToolTip(components);
                                    dicas.IsBalloon = true;
                                    dicas.Show("Informe o e-mail que receberá a mensagem (pode ser o próprio e-mail de envio)",
                                        this, 80, 220, 3000);
                                    timer.Enabled = false;
                                }
                                else
                                {
                                    // The colour is applied before stepping, so each tick shows
                                    // the previous values.
                                    lbMensagem.ForeColor =
                                        Color.FromArgb(vermelho, verde, azul);
                                    // Green starts highest, at 70, so it reaches 255 first and
                                    // then holds there while red and blue keep rising.
                                    if (verde != 255)
                                    {
                                        verde += 1;
                                    }

                                    if (vermelho < 255)
                                    {
                                        vermelho += 1;
                                        azul += 1;
                                    }
                                    // Red and blue start equal and rise together, so red reaching
                                    // 255 marks the end of the fade.
                                    if (vermelho >= 255)
                                    {
                                        timer.Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Typing restarts the shared timer, so the hint check runs about six seconds after the
        /// timer was last set; the other fields use five seconds.
        /// </summary>
        private void tbSmtp_TextChanged(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Only shows the balloon on an invalid address; the returned bool is not used and focus is
        /// not held.
        /// </summary>
        private void tbDe_Leave(object sender, EventArgs e)
        {
            ValidaMail(tbDe.Text, 80, 180);
        }

        private void tbPara_Leave(object sender, EventArgs e)
        {
            ValidaMail(tbPara.Text, 80, 220);
        }

        /// <summary>
        /// Accepts digits only; empty text passes here and is caught by the empty-field check on
        /// the send button.
        /// </summary>
        private void tbPorta_Leave(object sender, EventArgs e)
        {
            //Verifica se o usuário digitou caracter não numérico na textbox de porta
            for (int pos = 0; pos < tbPorta.Text.Length; pos++)
            {
                // Each non-digit shows a balloon, returns focus to the port box and stops the
                // shared timer.
                if (!Char.IsDigit(tbPorta.Text[pos]))
                {
                    ToolTip dicas = new ToolTip(components);
                    dicas.IsBalloon = true;
                    dicas.Show("Esta porta é inválida, favor informar um valor numérico", this, 80, 140, 4000);
                    tbPorta.Focus();
                    timer.Enabled = false;
                }
            }

        }

        private void barInformacoes_Click(object sender, EventArgs e)
        {
            AbrirFormInformacoes();
        }
        /// <summary>
        /// Static because it uses no form state; ShowDialog blocks until the user closes the other
        /// form.
        /// </summary>
        private static void AbrirFormInformacoes()
        {
            InformacoesForm form = new InformacoesForm();
            form.ShowDialog();
        }
    }
}
