// Stand-in for the app's web service (not to be had here): logins, sessions kept in memory, the menu and the
// app version check, with its users, menu and versions read from dados.json. Routes go by the last path segment.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

var dados = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dados.json")))!;
var sessoes = new ConcurrentDictionary<string, string?>();
var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(opcoes => opcoes.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

bool Viva(JsonNode? session) => session != null && sessoes.ContainsKey((string)session!);

app.MapPost("{**caminho}", async (HttpRequest request, string caminho) =>
{
    var pedido = await JsonNode.ParseAsync(request.Body) ?? new JsonObject();
    switch (caminho.Split('/').Last())
    {
        case "aracewsdl.php":
            var usuario = dados["usuarios"]!.AsArray().FirstOrDefault(u =>
                (string?)u!["usuario"] == (string?)pedido["usuario"] && (string?)u!["senha"] == (string?)pedido["senha"]);
            if (usuario == null)
            {
                return Results.Json(new { Session = "" });
            }
            var session = Guid.NewGuid().ToString("N");
            sessoes[session] = (string?)pedido["token"];
            return Results.Json(new
            {
                Usuario = new { Codigo = usuario["Codigo"], Nome = usuario["Nome"], tipoUser = usuario["tipoUser"], Foto = usuario["Foto"] },
                Session = session
            });
        case "login":
            return Results.Json(Viva(pedido["dados"]?["session"]) ? 1 : 0);
        case "menu":
            return Viva(pedido["session"])
                ? Results.Json(dados["menu"])
                : Results.Json(new { sTexto = "Sessão expirada" }, statusCode: 401);
        case "app":
            var versao = (int)pedido["dados"]!["versao"]!;
            if (versao >= (int)dados["versaoAtual"]!)
            {
                return Results.Json<object?>(null);
            }
            return Results.Json(new { Mensagem = dados["mensagemVersao"], Continua = versao >= (int)dados["versaoMinima"]!, Atualizar = true });
        case "logout":
            return Results.Json(sessoes.TryRemove((string?)pedido["session"] ?? "", out _) ? 1 : 0);
        default:
            return Results.NotFound();
    }
});

app.Run();
