/*
 * Sends an email built from the form's fields and remembers the sender address in a cookie.
 * Page_Load clears the status and, on first load, fills From from that cookie. A change to From
 * rewrites the cookie during postback. The Send click checks the validators, sends through
 * SmtpMail and reports success or the error.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Mail;

namespace csAdvancedFeatures
{
	/// <summary>
	/// Summary description for Mail.
	/// </summary>
	public class Mail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtFrom;
		protected System.Web.UI.WebControls.RequiredFieldValidator vldtxtFrom;
		protected System.Web.UI.WebControls.TextBox txtTo;
		protected System.Web.UI.WebControls.RequiredFieldValidator vldTo;
		protected System.Web.UI.WebControls.TextBox txtSubject;
		protected System.Web.UI.WebControls.TextBox txtMessage;
		protected System.Web.UI.WebControls.Button butSend;
		protected System.Web.UI.WebControls.Literal litStatus;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Cleared on every request so a status from an earlier send does not carry over.
			litStatus.Text = "";
			if (!IsPostBack)
			{
				if (Request.Cookies["From"] != null)
					txtFrom.Text = Request.Cookies["From"].Value;
			}
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.txtFrom.TextChanged += new System.EventHandler(this.txtFrom_TextChanged);
			this.butSend.Click += new System.EventHandler(this.butSend_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void butSend_Click(object sender, System.EventArgs e)
		{
			// Stops when either required-field validator fails.
			if (!IsValid)
				return;
			MailMessage message = new MailMessage();
			message.From = txtFrom.Text;
			message.To = txtTo.Text;
			message.Subject = txtSubject.Text;
			message.Body = txtMessage.Text;
			try
			{
				SmtpMail.Send(message);
			}
			catch (Exception ex)
			{
				// The exception text is HTML-encoded before it goes into the literal.
				litStatus.Text = "<p>Message not sent: " + Server.HtmlEncode(ex.Message) + "</p>";
				return;
			}
			// Fields are cleared only after a successful send, and From is kept for the next
			// message.
			txtTo.Text = "";
			txtSubject.Text = "";
			txtMessage.Text = "";

			litStatus.Text = "<p>Message sent.</p>";
		}

		private void txtFrom_TextChanged(object sender, System.EventArgs e)
		{
			HttpCookie cookieFrom = new HttpCookie("From");
			cookieFrom.Value = txtFrom.Text;
			// The cookie lasts one day and is read back by Page_Load on a later first load.
			cookieFrom.Expires = DateTime.Now.AddDays(1);
			Response.Cookies.Add(cookieFrom);
		}
	}
}
