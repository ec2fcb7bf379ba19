namespace SysaLin.cz.velnetraWEB.ws {

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class ApplyVoucherCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal ApplyVoucherCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class ChangePasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal ChangePasswordCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class CheckUserNameAndPasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal CheckUserNameAndPasswordCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class CheckUserNameAvailabilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal CheckUserNameAvailabilityCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class CreateNewUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal CreateNewUserCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class CreateNewUserWithFacebookCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal CreateNewUserWithFacebookCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class CreatePlaylistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal CreatePlaylistCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class GetAccountInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal GetAccountInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class GetCodeListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal GetCodeListCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class GetMSISDNCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal GetMSISDNCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class GetPlaylistContentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal GetPlaylistContentsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class GetUserClasIDFromFacebookUserIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal GetUserClasIDFromFacebookUserIDCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class GetUserNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal GetUserNameCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class GetUserNameFromClassIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal GetUserNameFromClassIDCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class Kubrt_SearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal Kubrt_SearchCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class MSISDNExistsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal MSISDNExistsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class PairWithFacebookCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal PairWithFacebookCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class SetAccountTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal SetAccountTypeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class SetCanAdvertiseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal SetCanAdvertiseCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class SetPaymentInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		internal SetPaymentInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
		}
	}
}
