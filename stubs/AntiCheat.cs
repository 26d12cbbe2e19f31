// Stand-in for CodeStage Anti-Cheat Toolkit (ObscuredInt, ObscuredString, ObscuredPrefs): plain values, no obscuring.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	// an int kept as is; converts to and from int, so arithmetic and comparisons go through int
	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		int value;

		ObscuredInt(int v) { value = v; }

		public static implicit operator ObscuredInt(int v) { return new ObscuredInt(v); }
		public static implicit operator int(ObscuredInt v) { return v.value; }
		public static ObscuredInt operator ++(ObscuredInt v) { return new ObscuredInt(v.value + 1); }
		public static ObscuredInt operator --(ObscuredInt v) { return new ObscuredInt(v.value - 1); }

		public bool Equals(ObscuredInt o) { return value == o.value; }
		public override bool Equals(object o) { return o is ObscuredInt && Equals((ObscuredInt)o); }
		public override int GetHashCode() { return value.GetHashCode(); }

		public override string ToString() { return value.ToString(); }
		public string ToString(string format) { return value.ToString(format); }
	}

	// a string kept as is; converts to and from string and compares by value
	public sealed class ObscuredString : IEquatable<ObscuredString>
	{
		readonly string value;

		ObscuredString(string v) { value = v; }

		public static implicit operator ObscuredString(string v) { return v == null ? null : new ObscuredString(v); }
		public static implicit operator string(ObscuredString v) { return ReferenceEquals(v, null) ? null : v.value; }

		public static bool operator ==(ObscuredString a, ObscuredString b) { return (string)a == (string)b; }
		public static bool operator !=(ObscuredString a, ObscuredString b) { return (string)a != (string)b; }

		public bool Equals(ObscuredString o) { return !ReferenceEquals(o, null) && value == o.value; }
		public override bool Equals(object o) { return Equals(o as ObscuredString); }
		public override int GetHashCode() { return value.GetHashCode(); }
		public override string ToString() { return value; }
	}
}

namespace CodeStage.AntiCheat.Storage
{
	// the game imports this namespace but calls no member of ObscuredPrefs
	public static class ObscuredPrefs
	{
	}
}
