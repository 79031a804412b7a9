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
	/// Summary description for Background.
	/// </summary>
	public class Background : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList drpBackground;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// The cookie stores the list index rather than a colour; "0" is the first item, so
				// a new visitor's cookie matches the list's default selection.
				if (Request.Cookies["BackgroundColor"] == null)
				{
					HttpCookie cookieBackground = new HttpCookie("BackgroundColor", "0");
					cookieBackground.Expires = DateTime.Now.AddDays(1);
					Response.Cookies.Add(cookieBackground);
				}
				else
					drpBackground.SelectedIndex = Convert.ToInt16(Request.Cookies["BackgroundColor"].Value);
			}
			// Binding runs on every request, postbacks included, not only on the first load.
			DataBind();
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
			this.drpBackground.SelectedIndexChanged += new System.EventHandler(this.drpBackground_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Runs on postback after Page_Load and replaces the stored index, pushing expiry one day
		/// ahead again.
		/// </summary>
		private void drpBackground_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HttpCookie cookieBackground = new HttpCookie("BackgroundColor");
			cookieBackground.Value = drpBackground.SelectedIndex.ToString();
			cookieBackground.Expires = DateTime.Now.AddDays(1);
			Response.Cookies.Add(cookieBackground);
		}
	}
}
