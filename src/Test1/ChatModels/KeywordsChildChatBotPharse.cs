/*
 * Holds one child row that ties a folio, its master folio and a row number to a chatbot phrase id
 * and phrase type id.
 */
namespace Test1.ChatModels;

public class KeywordsChildChatBotPharse
{
    public int Id { get; set; }
    public int IdFolio { get; set; }
    public int IdFolioMaster { get; set; }
    public int Row { get; set; }
    public int FraseTypeID { get; set; }
    public string ToVendorOrCustomer { get; set; }
    public int FraseID { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
}
