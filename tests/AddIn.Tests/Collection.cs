using Xunit;

/// <summary>Tests that use the one Word host run one after another.</summary>
[CollectionDefinition("Word", DisableParallelization = true)]
public class WordCollection
{
}
