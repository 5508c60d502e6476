/*
 * Pairs all synonym parents and children so the Synonyms view gets both lists.
 */
namespace Test1.ChatModels;

public class SynonymViewModel
{
    public IEnumerable<SynonymParent> SynonymParents { get; set; }
    public IEnumerable<SynonymChild> SynonymChilds { get; set; }
}
