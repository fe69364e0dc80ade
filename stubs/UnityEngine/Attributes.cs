// A plain stand-in for the Unity engine: attributes the scripts carry; they change nothing here.
using System;

namespace UnityEngine {
	public sealed class HideInInspector : Attribute {}

	public sealed class SerializeField : Attribute {}

	public sealed class ExecuteInEditMode : Attribute {}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class NotConvertedAttribute : Attribute {}
	public sealed class NotRenamedAttribute : Attribute {}
}
