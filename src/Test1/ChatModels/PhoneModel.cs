/*
 * Describes one phone or group contact. It has role flags for chatbot, local user, customer,
 * vendor, prospect and other, identification and contact details, and flags for whether
 * interaction is allowed and whether the record is active.
 */
namespace Test1.ChatModels;

public class PhoneModel
{
    public int Id { get; set; }
    public bool IsGodFather { get; set; }
    public bool IsChatBot { get; set; }
    public bool IsLocalUser { get; set; }
    public bool IsCustomer { get; set; }
    public bool IsVendor { get; set; }
    public bool IsProspect { get; set; }
    public bool IsOther { get; set; }
    public string IndividualOrGroup { get; set; }
    public string Identification { get; set; }
    public string CustVendorID { get; set; }
    public string Entity { get; set; }
    public string Description { get; set; }
    public string CorreoElectronico { get; set; }
    public bool AllowInteraction { get; set; }
    public bool Active { get; set; }
    /// <summary>
    /// Locked is the only nullable bool, so it can be unknown, whereas each other flag is always
    /// true or false.
    /// </summary>
    public bool? Locked { get; set; }
    public string AddedBy { get; set; }
    public DateTime TimeStamp { get; set; }
    
    public string? BotPhone { get; set; }
}
