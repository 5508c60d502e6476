/*
 * Turns a ChatRequest's text into a ReducedMessage, loading the master words, all synonyms with
 * their parents and all variable actions in full on every call. Words are compared
 * case-insensitively, except for variables, which must match exactly.
 */
using Microsoft.EntityFrameworkCore;
using Test1.ChatModels;
using Test1.Repositories;

namespace Test1.Utilities;

public class Reducer
{
    private readonly MasterWordsRepository _masterWordsRepository;
    private readonly SynonymChildRepository _synonymChildRepository;
    private readonly VariableActionsRepository _variableActionsRepository;
    private readonly MasterPhrasesRepository _masterPhrasesRepository;

    public Reducer(MasterWordsRepository masterWordsRepository, SynonymChildRepository synonymChildRepository,
        VariableActionsRepository variableActionsRepository, MasterPhrasesRepository masterPhrasesRepository)
    {
        _masterWordsRepository = masterWordsRepository;
        _synonymChildRepository = synonymChildRepository;
        _variableActionsRepository = variableActionsRepository;
        _masterPhrasesRepository = masterPhrasesRepository;
    }

    /// <summary>
    /// MessageIgnored is true when no word survives, which includes a null or empty message.
    /// </summary>
    public class ReducedMessage
    {
        public bool MessageIgnored { get; set; }
        public string Message { get; set; }
        public List<string> ignoredValues { get; set; } = new();
        public List<string> extractedVariables { get; set; } = new();
    }

    // Master words are taken out, child synonyms become their parent's master synonym and
    // variables are listed; each reduction is kept as a MasterPhrases row.
    public async Task<ReducedMessage> ReducerMessageProcessor(ChatRequest request)
    {
        var masterWords = await _masterWordsRepository.GetAll().Select(e => e.Word).ToListAsync();
        var synonyms = await _synonymChildRepository.GetAll().Include(e => e.Parent).ToListAsync();
        var variables = await _variableActionsRepository.GetAll().ToListAsync();
        var result = new ReducedMessage();
        var kept = new List<string>();

        // Only single spaces split the words, so punctuation stays attached: "hola," does not
        // match the master word "hola".
        foreach (var word in (request.Message ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (masterWords.Any(e => string.Equals(e, word, StringComparison.OrdinalIgnoreCase)))
            {
                result.ignoredValues.Add(word);
                continue;
            }

            // The first synonym child that matches wins; a word with no synonym, or whose parent
            // or master synonym is missing, is kept as typed.
            var synonym = synonyms.FirstOrDefault(e => string.Equals(e.Synonym, word, StringComparison.OrdinalIgnoreCase));
            var reduced = synonym?.Parent?.MasterSynonym ?? word;
            // For example, with "por" a master word, "status" a child of "estatus", and "MX9" and
            // "#MX8" variables, "por status MX9 #MX8" reduces to "estatus MX9 #MX8", with "por"
            // ignored and MX9 and #MX8 extracted.
            if (variables.Any(e => e.Variable == reduced || e.HashTag == reduced))
            {
                result.extractedVariables.Add(reduced);
            }
            kept.Add(reduced);
        }

        result.Message = string.Join(' ', kept);
        result.MessageIgnored = kept.Count == 0;

        _masterPhrasesRepository.Add(new MasterPhrases
        {
            Frase = request.Message,
            ReducedFrase = result.Message,
            IgnoredWords = string.Join(' ', result.ignoredValues),
            PickedWords = string.Join(' ', result.extractedVariables),
            DeconstructedFrase = result.Message,
            MessageID = request.MessageID,
            AddedBy = request.Username,
            TimeStamp = DateTime.Now
        });

        return result;
    }
}
