/*
 * Gives each record a string id under the JSON name id and a PropertyChanged event, but assigning
 * Id raises no event.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
	public class DomainBase : INotifyPropertyChanged
	{
		private PropertyChangedEventHandler propertyChanged;
		private string id;

		[JsonProperty("id")]
		public string Id
		{
			get => id;
			set => id = value;
		}

		#region Event Handling

		public event PropertyChangedEventHandler PropertyChanged
		{
			add => propertyChanged += value;
			remove => propertyChanged -= value;
		}

		#endregion

		/// <summary>
		/// Stores the value and notifies only when object.Equals sees a change, naming the calling
		/// property: Systolic going from 120 to 130 raises "Systolic", while 120 to 120 does
		/// nothing.
		/// </summary>
		protected void SetProperty<T>(ref T field, T value, [CallerMemberName]string propertyName = null)
		{
			if (!Equals(field, value))
			{
				field = value;
				OnPropertyChanged(propertyName);
			}
		}

		/// <summary>
		/// Called by the REST client after a list item is read from JSON.
		/// </summary>
		public virtual void PostDeserialize()
		{
		}
		protected virtual void OnPropertyChanged(string propertyName)
		{
			propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
