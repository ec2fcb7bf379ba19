/*
 * Keeps one User object per session under the MJUser key. GetUserOrDefault returns the stored
 * object, or creates and stores a new one built from the current request's src, src2 and action
 * values.
 */
using SysaLin.cz.velnetraWEB.ws;
using System;
using System.Web;

namespace SysaLin.Classes
{
	public class User
	{
		public string name;
		public string src;
		public string src2;
		public string action;
		public bool isAuthentificate;
		private static string sessKey = "MJUser";
		/// <summary>
		/// Each value is trimmed and lower-cased, and an absent or empty one leaves its field null.
		/// Because the object is reused from the session, later requests do not refresh these
		/// fields.
		/// </summary>
		public User()
		{
			isAuthentificate = false;
			if (!string.IsNullOrEmpty(HttpContext.Current.Request["src"]))
			{
				src = HttpContext.Current.Request["src"].Trim().ToLower();
			}
			if (!string.IsNullOrEmpty(HttpContext.Current.Request["src2"]))
			{
				src2 = HttpContext.Current.Request["src2"].Trim().ToLower();
			}
			if (!string.IsNullOrEmpty(HttpContext.Current.Request["action"]))
			{
				action = HttpContext.Current.Request["action"].Trim().ToLower();
			}
		}

		public static User GetUserOrDefault(HttpContext currentContext, bool masterpage = false)
		{
			User user = null;
			try
			{
				// Any exception here, such as a stored object of another type, is swallowed and
				// treated as no user.
				if (currentContext.Session[sessKey] != null)
				{
					user = (User)currentContext.Session[sessKey];
				}
			}
			catch (Exception)
			{
			}
			if (user == null)
			{
				user = new User();
				StoreToSession(user, currentContext);
			}
			return user;
		}

		public static void StoreToSession(User user, HttpContext currentContext)
		{
			currentContext.Session[sessKey] = user;
		}
	}
}
