/*
 * Reports a missing setting key under a settings path, adding the key to the path exception.
 * Constructors that take a message mark it as supplied, and ToString uses that mark to decide
 * whether to append the key.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace TELVATEC.Settings.Exceptions
{
	[ComVisible(false)]
	public class SettingNotFoundException : SettingPathNotFoundException
	{
		#region Private Member

		/// <summary>
		/// Starts empty, so the parameterless constructor leaves SettingKey as an empty string, not
		/// null.
		/// </summary>
		private string settingKey = string.Empty;
		/// <summary>
		/// Cleared by each constructor that receives a message; read only by ToString.
		/// </summary>
		private bool emptyMessage = true;

		#endregion

		#region ctros

		public SettingNotFoundException()
			: base()
		{
		}
		
		public SettingNotFoundException(string settingPath, string settingKey)
			: base(settingPath)
		{
			this.settingKey = settingKey;
		}
		public SettingNotFoundException(string settingPath, string settingKey, string message)
			: base(settingPath, message)
		{
			this.settingKey = settingKey;
			this.emptyMessage = false;
		}
		public SettingNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		public SettingNotFoundException(string settingPath, string settingKey, string message, Exception innerException)
			: base(settingPath, message, innerException)
		{
			this.settingKey = settingKey;
			this.emptyMessage = false;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Setting Key
		/// </summary>
		public string SettingKey
		{
			get
			{
				return this.settingKey;
			}
		}

		#endregion

		#region overrides

		public override string ToString()
		{
			if (this.emptyMessage)
				return base.ToString() + string.Format(" Key={0}", this.SettingKey);
			else
				return base.ToString();
		}

		#endregion
	}
}
