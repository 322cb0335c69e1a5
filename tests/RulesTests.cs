using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
	[Fact]
	public void EmailRuleAcceptsPlainAddressesAndRefusesBrokenOnes()
	{
		Assert.True(Validator.EmailIsValid("ann.lee@example.com"));
		Assert.True(Validator.EmailIsValid("a+b@mail.example.org"));
		Assert.False(Validator.EmailIsValid(".ann@example.com"));
		Assert.False(Validator.EmailIsValid("ann.@example.com"));
		Assert.False(Validator.EmailIsValid("ann@example"));
		Assert.False(Validator.EmailIsValid("ann example.com"));
	}
}
