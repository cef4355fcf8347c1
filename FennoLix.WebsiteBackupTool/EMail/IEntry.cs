namespace FennoLix.WebsiteBackupTool.EMail
{
	/// <summary>
	/// An entry whose access data BaseEMailHandler.GetMailContent writes into a mail; handed in
	/// by the caller.
	/// </summary>
	public interface IEntry
	{
		IEntity Entity { get; }
	}

	/// <summary>
	/// Access data of a hosted web space.
	/// </summary>
	public interface IEntity
	{
		string Name { get; }
		string DataCenter { get; }
		string Host { get; }
		string UserName { get; }
		string UserPass { get; }
		string UserId { get; }
		string UserPath { get; }
		string SubDomain { get; }
		string Note { get; }
		IDataBase DataBase { get; }
	}

	/// <summary>
	/// Access data of the web space's database.
	/// </summary>
	public interface IDataBase
	{
		string Host { get; }
		string Name { get; }
		string UserName { get; }
		string Password { get; }
	}
}
