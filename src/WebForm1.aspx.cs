using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace csAdvancedFeatures
{
	/// <summary>
	/// Summary description for WebForm1.
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Redirect if browser accepts cookies and scripts.
			bool blnScriptingAllowed = true;

			// Each check writes its own message and clears the flag, so every missing capability
			// is listed instead of stopping at the first.
			if (!Request.Browser.Cookies)
			{
				// Browser does not accept cookies.
				Response.Write("Your browser does not accept cookies.<br>" + 
					"Change your browser's security settings allow cookies.<br><br>");
				
				blnScriptingAllowed = false;
			}
			
			if (!Request.Browser.JavaScript)
			{
				Response.Write("Your browser does not support scripts.<br>" + 
					"Update your browser software to the latest version.<br><br>");
				
				blnScriptingAllowed = false;
			}
	

			// VBScript is also required, so a browser without it is never redirected.
			if (!Request.Browser.VBScript)
			{
				Response.Write("Your browser does not support VBScript.<br>" + 
					"Install the latest version of Internet Explorer.<br><br>");
	
				blnScriptingAllowed = false;
			}

			if (blnScriptingAllowed)
			{
				// Redirect.
				Response.Write("<script>window.navigate('frameset.htm')</script>");
				// Written after the script, so it is seen only when the navigation does not
				// happen.
				Response.Write("Scripting is disabled due to your browser security settings.<br>" + 
					" Change your browser's security settings allow scripting.<br><br>");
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
