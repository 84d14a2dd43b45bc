// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredInt: the value is kept XOR-encrypted, with a plain decoy checked on read.
using System;
using CodeStage.AntiCheat.Detectors;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public partial struct ObscuredInt : IEquatable<ObscuredInt>
	{
		static readonly Random keys = new Random();
		int currentCryptoKey;
		int hiddenValue;
		int fakeValue;

		ObscuredInt(int value)
		{
			lock (keys) currentCryptoKey = keys.Next(1, int.MaxValue);
			hiddenValue = value ^ currentCryptoKey;
			fakeValue = value;
		}

		int Decrypt()
		{
			int value = hiddenValue ^ currentCryptoKey;
			if (value != fakeValue) ObscuredCheatingDetector.OnCheatingDetected();
			return value;
		}

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt value) { return value.Decrypt(); }
		public bool Equals(ObscuredInt other) { return Decrypt() == other.Decrypt(); }
		public override bool Equals(object obj) { return obj is ObscuredInt && Equals((ObscuredInt)obj); }
		public override int GetHashCode() { return Decrypt().GetHashCode(); }
		public override string ToString() { return Decrypt().ToString(); }
	}
}
