namespace Evnevio.Communication.Properties 
{
	using System.Reflection;

	/// <summary>
	/// Provides access to the binarized localized resources of this assembly.
	/// To access a message simply call: Resources.GetString(MsgId)
	/// OR: Resources.GetString(MsgId, param1, param2, ...)
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager _resMgr;

		/// <summary>
		/// Private so the class is never instantiated; every member is static.
		/// </summary>
		private Resources()
		{
		}

		private static global::System.Resources.ResourceManager ResMgr
		{
			get
			{
				// There is no lock, so concurrent first calls may each build a manager and the
				// last assignment wins. Either one resolves the same resources.
				if ((_resMgr == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evnevio.Communication.Properties.Resources", typeof(Resources).Assembly);
					_resMgr = temp;
				}
				return _resMgr;
			}
		}

		/// <summary>
		/// This overload of GetString checks locally (Evnevio.Communication resources) 
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetString(string name)
		{
			// ResourceManager resolves the key against the current UI culture and returns null
			// when the name is absent.
			return ResMgr.GetString(name);
		}

		/// <summary>
		/// This overload of GetString checks locally (Evnevio.Communication resources) 
		/// </summary>
		/// <param name="name"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		public static string GetString(string name, params object[] list)
		{
			// A missing key gives a null format, and string.Format then throws. A format item
			// beyond the arguments given, such as NoAnswer's {0} with an empty list, throws
			// FormatException.
			return string.Format(GetString(name), list);
		}

		/// <summary>
		/// This overload of GetString checks mscorlib resources 
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetStringFromMSCoreLib(string name)
		{
			// A new manager is built on every call and is not cached in _resMgr.
			global::System.Resources.ResourceManager rm = new global::System.Resources.ResourceManager("mscorlib", typeof(string).Assembly);
			return rm.GetString(name);
		}

		/// <summary>
		/// This overload of GetString checks mscorlib resources 
		/// </summary>
		/// <param name="name"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		public static string GetStringFromMSCoreLib(string name, params object[] list)
		{
			string format = GetStringFromMSCoreLib(name);
			// Unlike the local overload, a missing key returns null here instead of throwing.
			if (format == null)
				return null;
			return string.Format(format, list);
		}

		/// <summary>
		///   Looks up a localized string similar to Un problème d&apos;entrée/sortie est survenu, {0}..
		/// </summary>
		public static string UnknownIOError
		{
			get
			{
				// The key must match the resource name exactly. A renamed entry makes this
				// property return null.
				return GetString("UnknownIOError");
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Ouverture d&apos;un lien déjà existant. Merci de fermer d&apos;abord le lien en cours..
		/// </summary>
		public static string StreamIsOpen
		{
			get
			{
				return GetString("StreamIsOpen");
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Le socket n&apos;est pas connecté. Échec de synchronisation..
		/// </summary>
		public static string StreamIsClosed
		{
			get
			{
				return GetString("StreamIsClosed");
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Aucun retour depuis {0}..
		/// </summary>
		public static string NoAnswer
		{
			get
			{
				return GetString("NoAnswer");
			}
		}

		/// <summary>
		///   Looks up a localized string similar to {0} a renvoyé un message d&apos;erreur (NAK)..
		/// </summary>
		public static string ReceivedNAK
		{
			get
			{
				return GetString("ReceivedNAK");
			}
		}

		/// <summary>
		///   Looks up a localized string similar to La vérification checksum a échoué pour un message reçu..
		/// </summary>
		public static string IllegalChecksum
		{
			get
			{
				return GetString("IllegalChecksum");
			}
		}
	}

}
