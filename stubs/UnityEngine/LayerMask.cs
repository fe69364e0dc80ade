// A plain stand-in for the Unity engine: a bit mask of layers, one bit per layer number.
namespace UnityEngine {
	public struct LayerMask {
		public int value { get; set; }

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int bits) { return new LayerMask { value = bits }; }
	}
}
