using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Texts.
/// </summary>
public class StartTests
{
	[Fact]
	public void TextsComeByIdInBothLanguagesAndNullForAnUnknownId()
	{
		TextData text = DataManager.Instance.GetTextData();
		Assert.Equal("Resume", text.GetComment(1409));
		Assert.Equal("계속하기", text.GetComment_kr(1409));
		Assert.Null(text.GetComment(9999));
		Assert.Null(text.GetComment_kr(9999));
	}
}
