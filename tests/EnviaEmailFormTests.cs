/*
 * Runs the real forms under Xvfb. Each test works in a fresh folder, because Log.txt and Config.txt
 * are written in the working folder. A WinForms timer closes the modal forms and message boxes the
 * code opens and records them. The send tests need the local SMTP server started by run.sh, whose
 * port and maildir come in SMTP_PORTA and SMTP_PASTA.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnviaEmail;
using NUnit.Framework;

namespace TestaEmailGlobalTests
{
    [TestFixture]
    public class EnviaEmailFormTests
    {
        const BindingFlags Privado = BindingFlags.Instance | BindingFlags.NonPublic;
        const string EmailValido = "teste@exemplo.com";
        /// <summary>The required fields in tab order, which is also Config.txt's order.</summary>
        static readonly string[] Campos = { "tbSmtp", "tbUsuario", "tbSenha", "tbPorta", "tbDe", "tbPara" };

        string pastaOriginal;
        string pasta;
        Timer fechador;
        List<string> modais;
        List<Form> abertos;

        [SetUp]
        public void Prepara()
        {
            pastaOriginal = Directory.GetCurrentDirectory();
            pasta = Path.Combine(Path.GetTempPath(), "testaemail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            Directory.SetCurrentDirectory(pasta);
            modais = new List<string>();
            abertos = new List<Form>();
            fechador = new Timer { Interval = 200 };
            fechador.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal)
                    {
                        modais.Add(f.GetType().Name + "|" + f.Text);
                        f.Close();
                        return;
                    }
                }
            };
            fechador.Start();
        }

        [TearDown]
        public void Limpa()
        {
            fechador.Dispose();
            foreach (Form f in abertos)
                f.Dispose();
            Directory.SetCurrentDirectory(pastaOriginal);
            Directory.Delete(pasta, true);
        }

        EnviaEmailForm Abre()
        {
            EnviaEmailForm form = new EnviaEmailForm();
            abertos.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        static T Campo<T>(Form form, string nome)
        {
            return (T)form.GetType().GetField(nome, Privado).GetValue(form);
        }

        static void Preenche(Form form, params string[] valores)
        {
            for (int i = 0; i < Campos.Length; i++)
                Campo<TextBox>(form, Campos[i]).Text = valores[i];
        }

        static string[] Valores(Form form)
        {
            return Campos.Select(c => Campo<TextBox>(form, c).Text).ToArray();
        }

        static string PortaServidor()
        {
            string porta = Environment.GetEnvironmentVariable("SMTP_PORTA");
            Assert.IsNotNull(porta, "SMTP_PORTA: start the tests with tests/run.sh");
            return porta;
        }

        static int MensagensRecebidas()
        {
            string maildir = Environment.GetEnvironmentVariable("SMTP_PASTA");
            return Directory.GetFiles(maildir, "*", SearchOption.AllDirectories).Length;
        }

        static void Envia(EnviaEmailForm form)
        {
            Preenche(form, "127.0.0.1", "usuario", "senha", PortaServidor(), EmailValido, "destino@exemplo.com");
            Campo<TextBox>(form, "tbDominio").Text = "DOMINIO";
            Campo<ToolStripButton>(form, "barEnviar").PerformClick();
        }

        static void Sai(Control controle)
        {
            typeof(Control).GetMethod("OnLeave", Privado).Invoke(controle, new object[] { EventArgs.Empty });
        }

        static void Tique(Form form)
        {
            Timer timer = Campo<Timer>(form, "timer");
            typeof(Timer).GetMethod("OnTick", Privado).Invoke(timer, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The balloons the code shows are Mono's tooltip windows; each ToolTip it creates opens a
        /// new one, so a hint is a visible window that was not there before.
        /// </summary>
        static List<Control> Baloes()
        {
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            Hashtable janelas = (Hashtable)hwnd.GetField("windows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            List<Control> baloes = new List<Control>();
            lock (janelas)
            {
                foreach (object handle in janelas.Keys)
                {
                    Control c = Control.FromHandle((IntPtr)handle);
                    if (c != null && c.Visible && c.GetType().Name == "ToolTipWindow" && !baloes.Contains(c))
                        baloes.Add(c);
                }
            }
            return baloes;
        }

        static List<string> NovosBaloes(List<Control> antes)
        {
            Application.DoEvents();
            return Baloes().Where(c => !antes.Contains(c)).Select(c => c.Text).ToList();
        }

        static void ConfereCor(Color esperada, Color cor)
        {
            Assert.AreEqual(esperada.ToArgb(), cor.ToArgb());
        }

        public static void FechaAoAbrir()
        {
            Timer fechador = new Timer { Interval = 300 };
            fechador.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    string registro = (string)AppDomain.CurrentDomain.GetData("registro") ?? "";
                    if (f is InformacoesForm)
                        registro += f.Controls.Find("lbNomeValor", true)[0].Text + "|" + f.Controls.Find("lbVersaoValor", true)[0].Text + "\n";
                    else
                        registro += f.Text + "\n";
                    AppDomain.CurrentDomain.SetData("registro", registro);
                    f.Close();
                    return;
                }
            };
            fechador.Start();
        }

        [Test]
        public void InicioMostraSobreEDepoisOFormPrincipalComAVersao()
        {
            string exe = typeof(EnviaEmailForm).Assembly.Location;
            string versao = AssemblyName.GetAssemblyName(exe).Version.ToString();
            AppDomain dominio = AppDomain.CreateDomain("programa", null,
                new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(EnviaEmailFormTests).Assembly.Location) });
            try
            {
                dominio.DoCallBack(FechaAoAbrir);
                dominio.ExecuteAssembly(exe);
                string[] registro = ((string)dominio.GetData("registro")).Split('\n');
                Assert.AreEqual("Testa e-mail global|" + versao, registro[0]);
                Assert.AreEqual("Testa e-mail global " + versao, registro[1]);
            }
            finally
            {
                AppDomain.Unload(dominio);
            }
        }

        [Test]
        public void EnviarTentaDozeConfiguracoesEGravaLogEConfig()
        {
            EnviaEmailForm form = Abre();
            int recebidas = MensagensRecebidas();
            Envia(form);

            List<string> log = File.ReadAllLines("Log.txt").ToList();
            List<int> inicios = Enumerable.Range(0, log.Count)
                .Where(i => log[i] == "**ENVIADO COM A SEGUINTE CONFIGURAÇÃO" || log[i] == "NÃO ENVIADO COM A SEGUINTE CONFIGURAÇÃO:")
                .ToList();
            Assert.AreEqual(12, inicios.Count);
            int bloco = 0;
            foreach (string porta in new[] { "Padrão", PortaServidor() })
            {
                foreach (string[] credencial in new[] {
                    new[] { "Não informado", "Não informado" }, new[] { "Não informado", "Informado" }, new[] { "DOMINIO", "Informado" } })
                {
                    foreach (string ssl in new[] { "Sim", "Não" })
                    {
                        int i = inicios[bloco++];
                        bool enviado = porta != "Padrão" && ssl == "Não";
                        string prefixo = enviado ? "**" : "";
                        Assert.AreEqual(enviado, log[i].StartsWith("**"), "bloco " + bloco);
                        Assert.AreEqual(prefixo + "Porta = " + porta, log[i + 1]);
                        Assert.AreEqual(prefixo + "Domínio = " + credencial[0], log[i + 2]);
                        Assert.AreEqual(prefixo + "Usuário e senha = " + credencial[1], log[i + 3]);
                        Assert.AreEqual(prefixo + "SSL = " + ssl, log[i + 4]);
                        if (!enviado)
                        {
                            Assert.AreEqual("MENSAGEM", log[i + 5]);
                            StringAssert.Contains("Exception", log[i + 7]);
                        }
                    }
                }
            }
            Assert.AreEqual(recebidas + 3, MensagensRecebidas());
            CollectionAssert.AreEqual(new[] { "127.0.0.1", "usuario", "", PortaServidor(), EmailValido, "destino@exemplo.com" },
                File.ReadAllLines("Config.txt"));
        }

        [Test]
        public void CarregarPreencheOsCamposComOConfig()
        {
            File.WriteAllLines("Config.txt", new[] { "smtp.exemplo.com", "fulano", "", "587", EmailValido, "outro@exemplo.com" });
            EnviaEmailForm form = Abre();
            CollectionAssert.AreEqual(new[] { "smtp.exemplo.com", "fulano", "", "587", EmailValido, "outro@exemplo.com" },
                Valores(form));
        }

        [Test]
        public void EnviarComCampoVazioOuEmailMalformadoAvisaENaoEnvia()
        {
            EnviaEmailForm form = Abre();
            Preenche(form, "127.0.0.1", "", "senha", "", EmailValido, "");
            int antes = modais.Count;
            Campo<ToolStripButton>(form, "barEnviar").PerformClick();

            Assert.AreEqual(1, modais.Count - antes);
            StringAssert.EndsWith("|Mensagem", modais[antes]);
            ConfereCor(Color.Black, Campo<Label>(form, "lbSMTP").ForeColor);
            ConfereCor(Color.Red, Campo<Label>(form, "lbUsuario").ForeColor);
            ConfereCor(Color.Black, Campo<Label>(form, "lbSenha").ForeColor);
            ConfereCor(Color.Red, Campo<Label>(form, "lbPorta").ForeColor);
            ConfereCor(Color.Black, Campo<Label>(form, "lbDe").ForeColor);
            ConfereCor(Color.Red, Campo<Label>(form, "lbPara").ForeColor);
            Assert.IsFalse(File.Exists("Log.txt"));

            Preenche(form, "127.0.0.1", "usuario", "senha", PortaServidor(), "invalido", "destino@exemplo.com");
            Campo<ToolStripButton>(form, "barEnviar").PerformClick();
            Assert.AreEqual(2, modais.Count - antes, "e-mail malformado");
            StringAssert.EndsWith("|Mensagem", modais[antes + 1]);
            Assert.IsFalse(Campo<ProgressBar>(form, "progressBar1").Visible);
            Assert.IsFalse(File.Exists("Log.txt") || File.Exists("Config.txt"));
        }

        [Test]
        public void TimerAvisaOPrimeiroCampoVazioEPara()
        {
            EnviaEmailForm form = Abre();
            Timer timer = Campo<Timer>(form, "timer");
            string[] dicas = {
                "Informe o servidor SMTP", "Informe o usuário do e-mail", "Informe a senha do e-mail",
                "Informe a Porta para o envio de e-mail", "Informe o e-mail que fará o envio da mensagem",
                "Informe o e-mail que receberá a mensagem (pode ser o próprio e-mail de envio)" };
            for (int i = 0; i < Campos.Length; i++)
            {
                Assert.IsTrue(timer.Enabled, Campos[i]);
                List<Control> antes = Baloes();
                Tique(form);
                CollectionAssert.AreEqual(new[] { dicas[i] }, NovosBaloes(antes));
                Assert.IsFalse(timer.Enabled, Campos[i]);
                Campo<TextBox>(form, Campos[i]).Text = "1";
            }
        }

        [Test]
        public void TimerClareiaOStatusDepoisDoEnvioAteOVermelhoChegarA255()
        {
            EnviaEmailForm form = Abre();
            Envia(form);
            Timer timer = Campo<Timer>(form, "timer");
            Label status = Campo<Label>(form, "lbMensagem");
            Assert.IsTrue(timer.Enabled);
            Tique(form);
            ConfereCor(Color.FromArgb(30, 70, 30), status.ForeColor);
            int tiques = 1;
            while (timer.Enabled && tiques < 1000)
            {
                Tique(form);
                tiques++;
            }
            Assert.AreEqual(225, tiques);
            ConfereCor(Color.FromArgb(254, 255, 254), status.ForeColor);
        }

        [Test]
        public void SairDeDeOuParaComEmailInvalidoMostraOBalao()
        {
            EnviaEmailForm form = Abre();
            const string aviso = "Aparentemente este e-mail está em um formato inválido, favor verificar.";
            foreach (string campo in new[] { "tbDe", "tbPara" })
            {
                TextBox caixa = Campo<TextBox>(form, campo);
                caixa.Text = "invalido";
                List<Control> antes = Baloes();
                Sai(caixa);
                CollectionAssert.AreEqual(new[] { aviso }, NovosBaloes(antes), campo);

                caixa.Text = EmailValido;
                antes = Baloes();
                Sai(caixa);
                CollectionAssert.IsEmpty(NovosBaloes(antes), campo);
            }
        }

        [Test]
        public void SairDaPortaComNaoNumeroParaOTimerEMantemOFoco()
        {
            EnviaEmailForm form = Abre();
            Timer timer = Campo<Timer>(form, "timer");
            TextBox porta = Campo<TextBox>(form, "tbPorta");
            Campo<TextBox>(form, "tbSmtp").Focus();
            porta.Text = "25a";
            List<Control> antes = Baloes();
            Sai(porta);
            CollectionAssert.AreEqual(new[] { "Esta porta é inválida, favor informar um valor numérico" }, NovosBaloes(antes));
            Assert.IsFalse(timer.Enabled);
            Assert.AreSame(porta, form.ActiveControl);

            porta.Text = "2525";
            antes = Baloes();
            Sai(porta);
            CollectionAssert.IsEmpty(NovosBaloes(antes));
            Assert.IsTrue(timer.Enabled);
        }

        [Test]
        public void SobreOAplicativoAbreInformacoesDeNovo()
        {
            EnviaEmailForm form = Abre();
            int antes = modais.Count(m => m.StartsWith("InformacoesForm|"));
            Campo<Button>(form, "button1").PerformClick();
            Assert.AreEqual(antes + 1, modais.Count(m => m.StartsWith("InformacoesForm|")));
        }

        [Test]
        public void ValidaMailSegueAsRegrasDoArrobaEDoPonto()
        {
            EnviaEmailForm form = Abre();
            Assert.IsTrue(form.ValidaMail("a@b.br", 0, 0), "quatro caracteres depois do @, ponto a três do fim");
            Assert.IsTrue(form.ValidaMail("a@bcd.com", 0, 0), "ponto a quatro do fim");
            Assert.IsFalse(form.ValidaMail("@bcde.com", 0, 0), "@ no início");
            Assert.IsFalse(form.ValidaMail("a@.br", 0, 0), "só três caracteres depois do @");
            Assert.IsFalse(form.ValidaMail("a@bcdcom", 0, 0), "sem ponto");
            Assert.IsFalse(form.ValidaMail("a@bcde.x", 0, 0), "um só caractere depois do ponto");
            Assert.IsFalse(form.ValidaMail("a@b@cd.com", 0, 0), "dois @");
        }
    }
}
