/*
 * Sets up the web host: JWT options bound from configuration, one MySQL connection and UnitOfWork
 * per request, Newtonsoft JSON, bearer token checks and the default Firebase app. It then maps the
 * controllers.
 */
using FirebaseAdmin;
using Google.Apis.Auth.OAuth2;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using MySqlConnector;
using Newtonsoft.Json.Serialization;
using System.Data;
using System.IO;
using TallaTia.DTO;
using TallaTia.Helpers;
using TallaTia.Servis;

var builder = WebApplication.CreateBuilder(args);
var config = builder.Configuration;

var jwtSecenekleri = config.GetSection("JwtSecenekleri").Get<JwtSecenekleri>();
builder.Services.AddSingleton(jwtSecenekleri);
// Scoped, so each request gets its own connection and the container disposes it when the request
// ends.
builder.Services.AddScoped<IDbConnection>(_ => new MySqlConnection(config.GetConnectionString("TallaTia")));
builder.Services.AddSingleton<INotificationService, NotificationService>();
builder.Services.AddScoped<UnitOfWork>();
builder.Services.AddHttpContextAccessor();
// DefaultContractResolver writes property names exactly as declared, so fields like ADISYONID keep
// their upper case in JSON.
builder.Services.AddControllers().AddNewtonsoftJson(o => o.SerializerSettings.ContractResolver = new DefaultContractResolver());
// Tokens are accepted on signature and lifetime alone; issuer and audience are not compared.
builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme)
    .AddJwtBearer(o => o.TokenValidationParameters = new TokenValidationParameters
    {
        ValidateIssuer = false,
        ValidateAudience = false,
        IssuerSigningKey = JwtTokenServis.Anahtar(jwtSecenekleri)
    });

// The default Firebase app that the push services send through; with Firebase:Url set, the SDK's
// token and send requests go to that address.
if (FirebaseApp.DefaultInstance == null)
{
    var firebaseUrl = config["Firebase:Url"];
    // An empty or missing Firebase:Url keeps the SDK's stock factory. The same factory serves both
    // the credential and the app, so token and send requests follow one route.
    var httpClientFactory = string.IsNullOrEmpty(firebaseUrl) ? new Google.Apis.Http.HttpClientFactory() : new YonlendirenHttpClientFactory(firebaseUrl);
    FirebaseApp.Create(new AppOptions
    {
        ProjectId = config["Firebase:ProjectId"],
        Credential = GoogleCredential.FromFile(Path.Combine(builder.Environment.ContentRootPath, config["Firebase:CredentialFile"]))
            .CreateWithHttpClientFactory(httpClientFactory),
        HttpClientFactory = httpClientFactory
    });
}

var app = builder.Build();
// Authentication must come before authorization so the user is known when access rules run.
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
app.Run();

public partial class Program { }
