// Stand-in server (outside servers of the program): the data it holds. The data files of the Data
// folder are read as they are; accounts, coupons and orders live in memory and, when a state file
// is named, are written there after each change.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiServer;

public sealed class Store
{
    private readonly string _stateFile;
    private readonly Dictionary<string, JToken> _files = new(StringComparer.OrdinalIgnoreCase);

    public Store(string dataDir, string stateFile)
    {
        DataDir = dataDir;
        _stateFile = stateFile;
        State = stateFile != null && File.Exists(stateFile)
            ? JsonConvert.DeserializeObject<State>(File.ReadAllText(stateFile))
            : new State();
    }

    public string DataDir { get; }
    public State State { get; }

    /// <summary>Image codes by the key the caller sent.</summary>
    public Dictionary<string, Code> Captchas { get; } = new();

    /// <summary>SMS codes by "phone:purpose".</summary>
    public Dictionary<string, Code> SmsCodes { get; } = new();

    /// <summary>Paid periods by "accountId:saleProductType" ("*" for all types); set in-process only.</summary>
    public Dictionary<string, DateTime> PaidUntil { get; } = new();

    /// <summary>A data file (Data/name), read once.</summary>
    public JToken Data(string name)
    {
        if (!_files.TryGetValue(name, out var token))
        {
            token = JToken.Parse(File.ReadAllText(Path.Combine(DataDir, name)), new JsonLoadSettings { CommentHandling = CommentHandling.Ignore });
            _files[name] = token;
        }
        return token;
    }

    public void Save()
    {
        if (_stateFile != null)
        {
            File.WriteAllText(_stateFile, JsonConvert.SerializeObject(State, Formatting.Indented));
        }
    }
}

public sealed class Code
{
    public string Value { get; set; }
    public DateTime Expires { get; set; }
}

public sealed class State
{
    public List<Account> Accounts { get; set; } = new();
    public List<UserCoupon> Coupons { get; set; } = new();
    public List<Order> Orders { get; set; } = new();
    public int NextId { get; set; } = 1000;
}

public sealed class Account
{
    public int Id { get; set; }
    public string Phone { get; set; }
    /// <summary>The password as the program sends it (Base64).</summary>
    public string Password { get; set; }
    public string NickName { get; set; }
    public string Token { get; set; }
    public DateTime CreateTime { get; set; }
    [JsonIgnore]
    public List<string> Records { get; } = new();
}

public sealed class UserCoupon
{
    public int UserCouponId { get; set; }
    public int AccountId { get; set; }
    public string No { get; set; }
    public string CouponName { get; set; }
    /// <summary>1 money off, 3 discount rate.</summary>
    public int Type { get; set; }
    /// <summary>Where it came from: 1 coupon, 3 coupon code, others as the coupon file says.</summary>
    public int CouponType { get; set; }
    public decimal Value { get; set; }
    public decimal MinOrderFee { get; set; }
    public string Remark { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    /// <summary>1 effective, 3 used.</summary>
    public int Status { get; set; }
}

public sealed class Order
{
    public int UserOrderId { get; set; }
    public int AccountId { get; set; }
    public DateTime CreateTime { get; set; }
    public int SaleProductType { get; set; }
    public string SaleProductName { get; set; }
    public int SaleProductNum { get; set; }
    public DateTime BeginDate { get; set; }
    public DateTime EndDate { get; set; }
    public decimal SumAmount { get; set; }
    public decimal DiscountAmount { get; set; }
    public decimal PayAmount { get; set; }
    public int UserCouponId { get; set; }
    public int PayType { get; set; }
    /// <summary>0 unpaid, 1 paid (only a test's StandInServer.SetOrder pays one), 3 cancelled.</summary>
    public int Status { get; set; }
}
