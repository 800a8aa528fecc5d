/*
 * Hosts an ASP.NET Core web application that serves the REST controllers, Swagger, the web
 * client's static files and two WebSocket channels, and rebuilds it when the port or HTTPS setting
 * changes. The constructor wires three event sources once: settings changes trigger Restart, each
 * new log from the global log source goes to the "logs" channel, and removed sessions become
 * Update notifications on the "notifications" channel. Run starts Start on a background task.
 * Start launches _stunServer, returns early unless the license is accepted, then builds the
 * pipeline and blocks in _app.Run until the host stops. Stop shuts down _stunServer and the host,
 * and Restart waits, stops and runs again, with SetServerState keeping AppIsRunning and
 * ServerStateChanged in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Seldelor.Utilities.Date;
using Seldelor.Utilities.Logger;
using MediatR;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.HttpsPolicy;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Quasaren.LogSystem;
using TalraRo.Logs;
using Swashbuckle.AspNetCore.SwaggerGen;
using Quasaren.Common.Interfaces.Licenses;
using static Quasaren.Common.Root;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using Quasaren.Common.WebServer.Models;
using Swashbuckle.AspNetCore.SwaggerUI;
using WebServer.API.Middleware;
using WebServer.API.WebSockets.Filters;
using WebServer.Application.DTO;
using WebServer.WebSockets.Common;
using WebServer.WebSockets.Extensions;
using WebServer.WebSockets.Handler;
using WebServer.API.WebSockets.Converters;
using WebServer.Video;
using Microsoft.Extensions.Hosting;

namespace WebServer.API
{
    public class WebServer : IWebServer
    {
        /// <summary>
        /// Raised with true just before the host starts blocking in Run, and with false when it
        /// returns, when startup throws, or at the end of Stop.
        /// </summary>
        public event EventHandler<bool> ServerStateChanged;

        private readonly ILogger _logger;
        private readonly ICertificateProvider _certificateProvider;
        private readonly ICertificateServerSettings _apiServerSettings;
        private readonly IWebServerSettings _serverSettings;
        private readonly IMediator _mediator;
        private readonly ILicensingManager _licensingInfoProvider;
        private readonly IWebAppSessionManager _sessionManager;
        private readonly IWebConfigurationProvider _webConfigurationProvider;
        private readonly IGroupConfigurationProvider _groupConfigurationProvider;
        private readonly IWebSocketHandler _webSocketHandler;

        /// <summary>
        /// Copied from the settings at construction and overwritten only by a differing settings
        /// change, so each Start builds with the latest port and HTTPS flag.
        /// </summary>
        private int _apiPort;
        private bool _useHttps;
        /// <summary>
        /// Replaced by each Start and used by Stop to shut down and dispose the current host.
        /// </summary>
        private WebApplication _app;
        private bool _appIsRunning;
        private string _certificateThumbprint;
        private StunServer _stunServer;

        public WebServer(
            ILogger logger,
            ICertificateProvider certificateProvider,
            ICertificateServerSettings apiServerSettings,
            IWebServerSettings serverSettings,
            IMediator mediator,
            ILicensingManager licensingInfoProvider,
            IWebAppSessionManager sessionManager,
            IWebConfigurationProvider webConfigurationProvider,
            IGroupConfigurationProvider groupConfigurationProvider)
        {
            _logger = logger;
            _webConfigurationProvider = webConfigurationProvider;
            _groupConfigurationProvider = groupConfigurationProvider;
            _certificateProvider = certificateProvider;
            _sessionManager = sessionManager;
            _apiServerSettings = apiServerSettings;
            _serverSettings = serverSettings;
            _mediator = mediator;
            _licensingInfoProvider = licensingInfoProvider;
            _apiPort = serverSettings.ApiPort;
            _useHttps = serverSettings.UseHttps;
            // One handler serves both channels and is not rebuilt in Start, so it outlives
            // restarts; it receives the same secret that Start uses as the JWT signing key.
            _webSocketHandler = new WebSocketHandler(_logger, _webConfigurationProvider.Secret);

            // These subscriptions are made once here, not in Start, so a restart does not attach
            // them a second time.
            _serverSettings.ServerSettingChanged += _serverSettings_ServerSettingChanged;
            Quasaren.LogSystem.LogSystem_Engine.CurrentLogs.Instance.OnNewLog += HandleNewLog;
            _sessionManager.SessionsRemoved += _sessionManager_SessionsRemoved;
            
            _appIsRunning = false;
            _stunServer = new StunServer(logger);
        }

        private void _serverSettings_ServerSettingChanged(object? sender, WebServerSettings e)
        {
            try
            {
                // Only a port or HTTPS change restarts the host; a change to, say, the certificate
                // path alone is not acted on here, though the next Start reads it from
                // _serverSettings.
                if (e.ApiPort != _apiPort || e.UseHttps != _useHttps)
                {
                    _apiPort = e.ApiPort;
                    _useHttps = e.UseHttps;

                    // The returned task is not awaited, so this handler returns at once while the
                    // delay, stop and run go on in the background.
                    Restart();
                }
            }
            catch (Exception ex)
            {
                _logger.Error("WebServer crashed with exception " + ex.ToString());
            }
        }

        public bool AppIsRunning
        {
            get { return _appIsRunning; }
        }

        public async Task Run()
        {
            // Start is not awaited, so Run returns while Start stays blocked in _app.Run for the
            // host's lifetime.
            Task.Run(() => Start());
        }

        private async Task Start()
        {
            // _stunServer is started before the license check, so it runs even when no web host is
            // built.
            Task.Run(() => _stunServer.Run());

            // Without an accepted license no host is built, AppIsRunning stays false and no state
            // event is raised.
            if (!ApplicationSettingsManager.Configuration.LicenseAccepted)
            {
                return;
            }

            try
            {
                var builder = WebApplication.CreateBuilder();

                builder.WebHost.UseKestrel(options =>
                {
                    // Listens on every interface at _apiPort; with HTTPS on, the certificate file
                    // and password are read from _serverSettings when the host is built.
                    options.ListenAnyIP(_apiPort, listenOptions =>
                    {
                        if (_useHttps)
                        {
                            listenOptions.UseHttps(_serverSettings.CertificatePath, _serverSettings.Password);
                        }
                    });
                    options.AddServerHeader = false;
                });

                // The secret's ASCII bytes form the symmetric key: a token must be signed with it
                // and still be within its lifetime, while issuer and audience are not checked.
                var key = Encoding.ASCII.GetBytes(_webConfigurationProvider.Secret);
                builder.Services
                    .AddAuthentication(x =>
                    {
                        x.DefaultAuthenticateScheme = JwtBearerDefaults.AuthenticationScheme;
                        x.DefaultChallengeScheme = JwtBearerDefaults.AuthenticationScheme;
                    })
                    .AddJwtBearer(x =>
                    {
                        x.SaveToken = true;
                        x.TokenValidationParameters = new TokenValidationParameters
                        {
                            ValidateIssuerSigningKey = true,
                            IssuerSigningKey = new SymmetricSecurityKey(key),
                            ValidateIssuer = false,
                            ValidateAudience = false,
                            ValidateLifetime = true,
                        };
                    });


                builder.Services.AddResponseCaching();
                // Instances held by this class are registered as singletons, so controllers and
                // middleware share them with the WebSocket code, and each rebuilt host reuses the
                // same objects.
                builder.Services.AddSingleton(p => _mediator);
                builder.Services.AddSingleton(_licensingInfoProvider);
                builder.Services.AddSingleton(_sessionManager);
                builder.Services.AddSingleton(_groupConfigurationProvider);
                builder.Services.AddSingleton<ExceptionMiddleware>();

                builder.Services.AddCors(options =>
                {
                    // Accepts any origin, method and header; the policy takes effect through
                    // UseCors below.
                    options.AddPolicy("AllowOrigin", builder =>
                    {
                        builder.AllowAnyOrigin()
                            .AllowAnyMethod()
                            .AllowAnyHeader();
                    });
                });


                // Controller JSON writes enums as names, and controllers are discovered in this
                // class's assembly.
                builder.Services.AddControllers().AddJsonOptions(options =>
                    options.JsonSerializerOptions.Converters.Add(new JsonStringEnumConverter())
                ).AddApplicationPart(typeof(WebServer).Assembly);

                builder.Services.AddEndpointsApiExplorer();
                builder.Services.AddSwaggerGen(c =>
                {
                    c.EnableAnnotations();
                    c.SwaggerDoc("v1", new() { Title = "CALSAVEX MANAGEMENT SYSTEM VSS", Version = " your app version number" });
                    // When two actions clash on route and method, Swagger keeps the first
                    // description instead of failing document generation.
                    c.ResolveConflictingActions(apiDescriptions => apiDescriptions.First());
                });

                _app = builder.Build();
                
                _app.UseResponseCaching();
                // Adds headers telling clients and proxies not to cache any response that passes
                // this point in the pipeline.
                _app.Use(async (context, next) =>
                {
                    context.Response.Headers.Add("Cache-Control", "no-cache, no-store, must-revalidate");
                    context.Response.Headers.Add("Pragma", "no-cache");
                    context.Response.Headers.Add("Expires", "0");
                    await next();
                });

                _app.UseHttpsRedirection();
                _app.UseCors("AllowOrigin");
                _app.UseWebSockets();

                // Authentication runs before authorization and the custom middleware, so they see
                // the user resolved from the bearer token.
                _app.UseAuthentication();
                _app.UseAuthorization();

                // Each request passes these three in this order before reaching the WebSocket
                // channels, files or controllers.
                _app.UseMiddleware<ExceptionMiddleware>();
                _app.UseMiddleware<LicenseMiddleware>();
                _app.UseMiddleware<SessionsMiddleware>();


                // The "logs" name must match the channel string used in HandleNewLog; items are
                // turned into payloads by LogDtoConverter and screened by WebSocketLogFilter.
                _app.AddWebSocketChannel(
                    "logs",
                    _webSocketHandler,
                    new LogDtoConverter(),
                    new WebSocketLogFilter(_sessionManager, _groupConfigurationProvider)
                );

                // Unlike "logs", this channel is registered without a filter; its name matches the
                // one used in _sessionManager_SessionsRemoved.
                _app.AddWebSocketChannel(
                    "notifications",
                    _webSocketHandler,
                    new NotificationDtoConverter()
                );
                
                // The web client's files are served only when the license reports at least one web
                // app client, while the index.html fallback is mapped either way.
                if (_licensingInfoProvider.GetWebAppClients() > 0)
                {
                    _app.UseDefaultFiles();
                    _app.UseStaticFiles();
                }
                
                _app.MapFallbackToFile("index.html");

                if (_useHttps)
                {
                    _app.UseHttpsRedirection();
                }

                _app.MapControllers();
                // The state is set before _app.Run because Run blocks until shutdown; the line
                // after it marks the host stopped.
                SetServerState(true);
                _logger.Information("Web server started successfully");
                _app.Run();
                SetServerState(false);
            }
            catch (Exception ex)
            {
                // Any failure while building or running sets the state false and calls Stop to
                // shut down _stunServer and whatever host was built.
                SetServerState(false);
                _logger.Error("WebServer crashed with exception " + ex.ToString());

                await Stop();
            }
        }

        private void SetServerState(bool state)
        {
            _appIsRunning = state;
            ServerStateChanged?.Invoke(this, state);
        }

        public async Task Stop()
        {
            // Stopping _stunServer is started on a background task and not awaited.
            Task.Run(() => _stunServer.Stop());

            if (_app != null)
            {
                try
                {
                    // If StopApplication throws, an ObjectDisposedException is logged as a warning
                    // and any other exception as an error; StopAsync and DisposeAsync below are
                    // still reached.
                    _app.Lifetime?.StopApplication();
                }
                catch (ObjectDisposedException ex)
                {
                    _logger.Warning("WebServer stop crashed with object disposed exception " + ex.ToString());
                }
                catch (Exception ex)
                {
                    _logger.Error("WebServer stop crashed with exception " + ex.ToString());
                }

                await _app.StopAsync();
                await _app.DisposeAsync();

                var timeStart = DateTime.Now;

                while (_appIsRunning || !timeStart.IsTimeout(2000))
                {
                    await Task.Delay(100);
                }

                // Sets the state false and notifies listeners even if Start has not yet reached
                // its own post-Run update.
                SetServerState(false);
            }
        }

        public async Task Restart()
        {
            // Waits five seconds before stopping, so a settings change takes effect on the host
            // only after that pause.
            await Task.Delay(5000);

            await Stop();
            // Run only schedules Start, so Restart completes before the new host is listening.
            await Run();
        }

        private void HandleNewLog(object? sender, CurrentLog log)
        {
            // Every log from the global source is handed to the "logs" channel; conversion and
            // per-client filtering happen inside the channel.
            _webSocketHandler.OnItemOccured(log, "logs");
        }

        private void _sessionManager_SessionsRemoved(object? sender, IEnumerable<IWebClientSession> e)
        {
            // Null entries are skipped, and each remaining session sends one Update notification
            // whose Message is its token; three removed sessions give three notifications.
            foreach (var session in e.Where(x => x != null))
            {
                var notification = new NotificationDto (NotificationType.Update)
                {
                    Message = session.Token
                };

                _webSocketHandler.OnItemOccured(notification, "notifications");
            }
        }
    }
}
