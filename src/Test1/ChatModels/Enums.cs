/*
 * Enumerations used across the chat models; most hold a single member, and the last three have
 * none, so zero is their only value.
 */
namespace Test1.ChatModels;

public enum ConversationType { OneToOne, Group }

public enum ReportType { UnAuthorized, Error }

/// <summary>
/// A keyword's data source picks how an answer is looked up.
/// </summary>
public enum DataSource { SystemOnly, Google, ChatGPT, SystemAndClientProvider }

public enum IntentionType { RequestInformation, ConfirmInformation, RequestHelp, ConfirmHelp, RejectHelp, PerformTask, Others }

public enum ActionType { AddNextWord }

public enum VariableType { OriginAndAnswer }

public enum WhoCanReceiveResponse { Everybody }

public enum WordType { Variable }

public enum BehaviorType { Context }

public enum ViaType { Whatsapp }

public enum ApiResponseType { CheckShipment }

public enum MessageType { }

public enum FraseType { }

public enum MasterWordType { }
