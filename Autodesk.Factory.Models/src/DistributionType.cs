/*
 * Names of probability distributions, serialized by their EnumMember values, each equal to its
 * identifier. Renaming a member therefore leaves its XML form unchanged.
 */
using System.Runtime.Serialization;

namespace Autodesk.Factory.Models
{
	[DataContract (Name = "DistributionType")]
	public enum DistributionType
	{
		[EnumMember (Value = "NULL")]
		NULL,
		[EnumMember (Value = "Normal")]
		Normal,
		[EnumMember (Value = "Uniform")]
		Uniform,
		[EnumMember (Value = "Triangular")]
		Triangular,
		[EnumMember (Value = "Exponential")]
		Exponential,
		[EnumMember (Value = "Erlang")]
		Erlang,
		[EnumMember (Value = "Weibull")]
		Weibull,
		[EnumMember (Value = "Bernoulli")]
		Bernoulli,
		[EnumMember (Value = "Poisson")]
		Poisson
	}
}
