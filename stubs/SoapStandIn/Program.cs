// Stand-in for the vendor's SinServices server and for a render server's CloudRenderService, on this machine.
// SinServices answers a panorama editor address built from its inputs; CloudRenderService reports the queue
// listed in queue.txt (or the file given with --QueueFile=...).
using System.ServiceModel;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddHttpContextAccessor();
builder.Services.AddSingleton<SinServices>();
builder.Services.AddSingleton(new CloudRenderService(builder.Configuration["QueueFile"] ?? Path.Combine(AppContext.BaseDirectory, "queue.txt")));

var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<SinServices>("/SinServices.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
((IApplicationBuilder)app).UseSoapEndpoint<CloudRenderService>("/CloudRenderService.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run();

[ServiceContract(Namespace = "http://tempuri.org/")]
public class SinServices
{
    private readonly IHttpContextAccessor http;

    public SinServices(IHttpContextAccessor http)
    {
        this.http = http;
    }

    /// <summary>Editor address for one panorama; SoftId carries the company.</summary>
    [OperationContract(Action = "http://tempuri.org/OpenSinNotMap")]
    public string OpenSinNotMap(string Id, string SoftId)
    {
        return EditorUrl("id=" + Uri.EscapeDataString(Id ?? ""), "company=" + Uri.EscapeDataString(SoftId ?? ""), Id);
    }

    /// <summary>Editor address for several panoramas of one user (software) and group (company).</summary>
    [OperationContract(Action = "http://tempuri.org/GetServicePanoramas")]
    public string GetServicePanoramas(string UserName, string PanoList, string GroupId)
    {
        return EditorUrl("ids=" + Uri.EscapeDataString(PanoList ?? ""), "soft=" + Uri.EscapeDataString(UserName ?? "") + "&company=" + Uri.EscapeDataString(GroupId ?? ""), PanoList);
    }

    private string EditorUrl(string ids, string owner, string given)
    {
        if (string.IsNullOrWhiteSpace(given))
        {
            return "错误：没有全景图编号";
        }
        HttpRequest request = http.HttpContext.Request;
        return request.Scheme + "://" + request.Host + "/panoedit?" + ids + "&" + owner;
    }
}

[ServiceContract(Namespace = "http://tempuri.org/")]
public class CloudRenderService
{
    private readonly string queueFile;

    public CloudRenderService(string queueFile)
    {
        this.queueFile = queueFile;
    }

    /// <summary>
    /// The queue in render order: one job a line, "jobid process creation-time"; '#' starts a comment.
    /// PreCount is the job's place in that order, from 1.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/GetJobs")]
    public JOB_SET GetJobs()
    {
        JOB_SET set = new JOB_SET();
        foreach (string line in File.ReadAllLines(queueFile))
        {
            string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 3 || parts[0].StartsWith("#"))
            {
                continue;
            }
            set.Jobs.Add(new JobModel
            {
                JobId = parts[0],
                PreCount = set.Jobs.Count + 1,
                Process = parts[1],
                CreationTime = DateTime.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture)
            });
        }
        set.JobCount = set.Jobs.Count;
        return set;
    }
}

public class JOB_SET
{
    public int JobCount { get; set; }
    public List<JobModel> Jobs { get; set; } = new List<JobModel>();
}

public class JobModel
{
    public string JobId { get; set; }
    public int PreCount { get; set; }
    public string Process { get; set; }
    public DateTime CreationTime { get; set; }
}
