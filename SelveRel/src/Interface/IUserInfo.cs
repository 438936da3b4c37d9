namespace SelveRel.Interface
{
    public interface IUserInfo
    {
        string UserName { get; set; }

        string Password { get; set; }

        string UserAgent { get; set; }

        string EMail { get; set; }
    }
}
