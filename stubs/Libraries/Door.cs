// Stand-in for the outside "Door" library (reflection access to .NET objects and events).
// Only the members the program calls; each hands on to System.Reflection.
using System;
using System.Reflection;

namespace Door
{
	public class Object
	{
		// Appended to a type name so that Type.GetType finds it in the System assembly.
		public static string System_NS = ", " + typeof(Uri).Assembly.FullName;

		public object Value;

		public Object(bool unused)
		{
		}

		public void CreateNew(string type)
		{
			Value = Activator.CreateInstance(Type.GetType(type, true));
		}

		public void FromControl(object control)
		{
			Value = control;
		}

		public object GetProperty(string name)
		{
			return Value.GetType().GetProperty(name).GetValue(Value, null);
		}

		public void SetProperty(string name, object value)
		{
			PropertyInfo property = Value.GetType().GetProperty(name);
			property.SetValue(Value, Convert.ChangeType(value, property.PropertyType), null);
		}

		public object RunMethod(string name)
		{
			try
			{
				return Value.GetType().GetMethod(name, Type.EmptyTypes).Invoke(Value, null);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}
	}

	/// <summary>Raises NewEvent, with itself as sender, whenever the target's event fires.</summary>
	public class Event
	{
		public event EventHandler NewEvent;

		public Event(object target, string eventName)
		{
			EventInfo info = target.GetType().GetEvent(eventName);
			info.AddEventHandler(target, new EventHandler(Raise));
		}

		void Raise(object sender, EventArgs e)
		{
			if (NewEvent != null)
				NewEvent(this, EventArgs.Empty);
		}
	}
}
