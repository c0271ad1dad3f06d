/*
 * Builds the hidden fields of a payment form from the query string when the page loads. Parameters
 * a and b supply an identifier and a price, and ExamID, the prefix of a and jid choose one of four
 * item layouts. Each layout adds an item name, an amount, a quantity of 1, an rm value, and return
 * and cancel URLs to the control named Form1. Values go into fields and URLs exactly as received.
 * OnInit wires the Load handler, so Page_Load runs only after InitializeComponent has subscribed
 * it.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EncodeUrl;

namespace Payment
{
	public class PaymentForPayableUser : System.Web.UI.Page
	{
		EncodeUrl.EncodeUrl encode = new EncodeUrl.EncodeUrl();

		/// <summary>
		/// These fields are declared in the markup; business and cancel_return get fixed values on
		/// every load, whichever branch runs.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden business;
		protected System.Web.UI.HtmlControls.HtmlInputHidden cancel_return;
		/// <summary>
		/// Reused as scratch for each added field: every block assigns a fresh HtmlInputHidden, so
		/// after Page_Load it refers to the last one created.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden newctrl;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// These defaults apply even when the query string matches no branch, for example when
			// a is missing or starts with neither JS nor JC.
			cancel_return.Value = "https://jobsite.example/Job/Error.aspx";
			business.Value="info@jobsite.example";

			// Each read yields null when its key is absent; the branches test only for null, so an
			// empty value such as b= still counts as present.
			string id=Request.QueryString["a"];
			string price=Request.QueryString["b"];
			string ExamID=Request.QueryString["ExamID"];
			string jid = Request.QueryString["jid"];
			string jobType = Request.QueryString["jobtype"];
			string recent = Request.QueryString["recent"];
			string pre = Request.QueryString["pre"];

			// ExamID takes precedence: when it is present, the prefix of a and jid are ignored,
			// and a second item line carries the exam identifier.
			if (ExamID!=null)
			{
				//to pass the parameter to real paypal account
				newctrl = new HtmlInputHidden ();
				newctrl.ID = "item_name_1";
				newctrl.Name = "item_name_1";
				newctrl.Value = id; 
				// FindControl returns null if the page has no control with ID Form1, and Controls
				// would then throw, so the markup must keep that ID.
				FindControl( "Form1" ).Controls.Add(newctrl);
				newctrl.Dispose();

				newctrl = new HtmlInputHidden ();
				newctrl.ID = "item_name_2";
				newctrl.Name = "item_name_2";
				newctrl.Value = ExamID; 
				FindControl( "Form1" ).Controls.Add(newctrl);
				newctrl.Dispose();

				newctrl = new HtmlInputHidden ();
				newctrl.ID = "amount_1";
				newctrl.Name = "amount_1";
				newctrl.Value = price; 
				FindControl( "Form1" ).Controls.Add(newctrl);
				newctrl.Dispose();

				newctrl = new HtmlInputHidden ();
				newctrl.ID = "quantity_1";
				newctrl.Name = "quantity_1";
				// Quantity is fixed at 1 in every branch.
				newctrl.Value = "1"; 
				FindControl( "Form1" ).Controls.Add(newctrl);
				newctrl.Dispose();

				newctrl = new HtmlInputHidden ();
				newctrl.ID = "rm";
				newctrl.Name = "rm";
				newctrl.Value = "2";
				FindControl( "Form1" ).Controls.Add(newctrl);
				newctrl.Dispose();

				//return back
				newctrl = new HtmlInputHidden ();
				newctrl.ID = "return";
				newctrl.Name = "return";
				// The return and cancel URLs repeat a, b and ExamID so the page reached afterwards
				// receives the same values; with a=X, b=10 and ExamID=5 the query is
				// a=X&b=10&ExamID=5.
				newctrl.Value = "https://www.jobsite.example/Job/ConfirmPayment.aspx?a="+ id + "&b=" + price + "&ExamID=" + ExamID;
				FindControl( "Form1" ).Controls.Add(newctrl);
				newctrl.Dispose();

				//if cancel, return to error
				newctrl = new HtmlInputHidden ();
				newctrl.ID = "cancel_return";
				newctrl.Name = "cancel_return";
				newctrl.Value = "https://www.jobsite.example/Job/Error.aspx?a="+ id + "&b=" + price + "&ExamID=" + ExamID;
				FindControl( "Form1" ).Controls.Add(newctrl);
				newctrl.Dispose();
			}
			else
			{
				// Without ExamID the prefix of a decides the layout: JS gives a candidate item, JC
				// without jid a company item, and JC with jid a job item. A null id or any other
				// prefix adds no fields.
				if (id!=null && id.StartsWith("JS"))
				{
					//to pass the parameter to real paypal account
					newctrl = new HtmlInputHidden ();
					newctrl.ID = "item_name_1";
					newctrl.Name = "item_name_1";
					newctrl.Value = "Job Seeker/Candidate ID: " + id; 
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					newctrl = new HtmlInputHidden ();
					newctrl.ID = "amount_1";
					newctrl.Name = "amount_1";
					newctrl.Value = price; 
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					newctrl = new HtmlInputHidden ();
					newctrl.ID = "quantity_1";
					newctrl.Name = "quantity_1";
					newctrl.Value = "1"; 
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					newctrl = new HtmlInputHidden ();
					newctrl.ID = "rm";
					newctrl.Name = "rm";
					newctrl.Value = "2";
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					//return back
					newctrl = new HtmlInputHidden ();
					newctrl.ID = "return";
					newctrl.Name = "return";
					newctrl.Value = "https://www.jobsite.example/Job/ConfirmPayment.aspx?a="+ id + "&b=" + price;
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					//if cancel, return to error
					newctrl = new HtmlInputHidden ();
					newctrl.ID = "cancel_return";
					newctrl.Name = "cancel_return";
					newctrl.Value = "https://www.jobsite.example/Job/Error.aspx?a="+ id + "&b=" + price;
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();
				}
				else if (id!=null && id.StartsWith("JC") && jid==null)
				{
					//to pass the parameter to real paypal account
					newctrl = new HtmlInputHidden ();
					newctrl.ID = "item_name_1";
					newctrl.Name = "item_name_1";
					// Labels the item by company rather than candidate; every other field matches
					// the JS branch.
					newctrl.Value = "Company ID: " + id; 
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					newctrl = new HtmlInputHidden ();
					newctrl.ID = "amount_1";
					newctrl.Name = "amount_1";
					newctrl.Value = price; 
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					newctrl = new HtmlInputHidden ();
					newctrl.ID = "quantity_1";
					newctrl.Name = "quantity_1";
					newctrl.Value = "1"; 
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					newctrl = new HtmlInputHidden ();
					newctrl.ID = "rm";
					newctrl.Name = "rm";
					newctrl.Value = "2";
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					//return back
					newctrl = new HtmlInputHidden ();
					newctrl.ID = "return";
					newctrl.Name = "return";
					newctrl.Value = "https://www.jobsite.example/Job/ConfirmPayment.aspx?a="+ id + "&b=" + price;
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					//if cancel, return to error
					newctrl = new HtmlInputHidden ();
					newctrl.ID = "cancel_return";
					newctrl.Name = "cancel_return";
					newctrl.Value = "https://www.jobsite.example/Job/Error.aspx?a="+ id + "&b=" + price;
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();
				}
				else if (id!=null && id.StartsWith("JC") && jid!=null)
				{
					//to pass the parameter to real paypal account
					newctrl = new HtmlInputHidden ();
					newctrl.ID = "item_name_1";
					newctrl.Name = "item_name_1";
					// The item is labelled by jid, not by a, but a still goes into the return and
					// cancel URLs.
					newctrl.Value = "Job ID: " + jid; 
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					newctrl = new HtmlInputHidden ();
					newctrl.ID = "amount_1";
					newctrl.Name = "amount_1";
					newctrl.Value = price; 
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					newctrl = new HtmlInputHidden ();
					newctrl.ID = "quantity_1";
					newctrl.Name = "quantity_1";
					newctrl.Value = "1"; 
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					newctrl = new HtmlInputHidden ();
					newctrl.ID = "rm";
					newctrl.Name = "rm";
					newctrl.Value = "2";
					FindControl( "Form1" ).Controls.Add(newctrl);
					newctrl.Dispose();

					// The return fields depend on jobtype. When it is absent, the URLs carry jid
					// only. When it is present, recent is checked before pre, so a request with
					// both yields recent. When jobtype is present with neither recent nor pre, no
					// return or cancel fields are added.
					if (jobType==null)
					{
						//return back
						newctrl = new HtmlInputHidden ();
						newctrl.ID = "return";
						newctrl.Name = "return";
						newctrl.Value = "https://www.jobsite.example/Job/ConfirmPayment.aspx?a="+ id + "&b=" + price + "&jid=" + jid;
						FindControl( "Form1" ).Controls.Add(newctrl);
						newctrl.Dispose();

						//if cancel, return to error
						newctrl = new HtmlInputHidden ();
						newctrl.ID = "cancel_return";
						newctrl.Name = "cancel_return";
						newctrl.Value = "https://www.jobsite.example/Job/Error.aspx?a="+ id + "&b=" + price + "&jid=" + jid;
						FindControl( "Form1" ).Controls.Add(newctrl);
						newctrl.Dispose();
					}
					else if (recent!=null)
					{
						newctrl = new HtmlInputHidden ();
						newctrl.ID = "return";
						newctrl.Name = "return";
						// The URL always carries jobtype=1 and recent=1, whatever values arrived;
						// a=JC12, b=50, jid=7 and jobtype=3 give
						// a=JC12&b=50&jid=7&jobtype=1&recent=1.
						newctrl.Value = "https://www.jobsite.example/Job/ConfirmPayment.aspx?a="+ id + "&b=" + price + "&jid=" + jid + "&jobtype=1&recent=1";
						FindControl( "Form1" ).Controls.Add(newctrl);
						newctrl.Dispose();

						//if cancel, return to error
						newctrl = new HtmlInputHidden ();
						newctrl.ID = "cancel_return";
						newctrl.Name = "cancel_return";
						newctrl.Value = "https://www.jobsite.example/Job/Error.aspx?a="+ id + "&b=" + price + "&jid=" + jid + "&jobtype=1&recent=1";
						FindControl( "Form1" ).Controls.Add(newctrl);
						newctrl.Dispose();
					}
					else if (pre!=null)
					{
						newctrl = new HtmlInputHidden ();
						newctrl.ID = "return";
						newctrl.Name = "return";
						// Same as the recent case but marked pre=1; this is reached only when
						// recent is absent.
						newctrl.Value = "https://www.jobsite.example/Job/ConfirmPayment.aspx?a="+ id + "&b=" + price + "&jid=" + jid + "&jobtype=1&pre=1";
						FindControl( "Form1" ).Controls.Add(newctrl);
						newctrl.Dispose();

						//if cancel, return to error
						newctrl = new HtmlInputHidden ();
						newctrl.ID = "cancel_return";
						newctrl.Name = "cancel_return";
						newctrl.Value = "https://www.jobsite.example/Job/Error.aspx?a="+ id + "&b=" + price + "&jid=" + jid + "&jobtype=1&pre=1";
						FindControl( "Form1" ).Controls.Add(newctrl);
						newctrl.Dispose();
					}
				}
			}
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so Page_Load is subscribed before the base Init
			// processing and the later Load event.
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
