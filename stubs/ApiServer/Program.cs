// Stand-in for the app's backend (https://api.example/rest_v1/... and https://shop.example/rest_v1/..., same routes):
// the envelope {success, data, error{code, message}} over HTTP 200, state in memory, seeded from seed.json beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

namespace ApiServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(args).WaitForShutdown();
        }

        /// <summary>Starts the server on the --urls given; tests call it in-process with their own port.</summary>
        public static WebApplication Start(params string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            WebApplication app = builder.Build();
            var store = new Store(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            app.MapMethods("/rest_v1/{**path}", new[] { "GET", "POST" }, (HttpContext ctx, string path) => store.Handle(ctx, path));
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }
    }

    public class ApiError : Exception
    {
        public int Code { get; }

        /// <summary>The reply's data; false where the app reads data as a bool (null there fails its parse).</summary>
        public JsonNode Data { get; }

        public ApiError(int code, string message, JsonNode data = null) : base(message)
        {
            Code = code;
            Data = data;
        }
    }

    public class Store
    {
        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private readonly JsonObject _seed;
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private int _nextId;

        private class Session
        {
            public JsonObject Customer;
            public string DeviceId;
        }

        public Store(string seedPath)
        {
            _seed = JsonNode.Parse(File.ReadAllText(seedPath)).AsObject();
            _nextId = MaxId(_seed);
            foreach (JsonObject c in Customers)
            {
                foreach (string list in new[] { "cards", "addresses" })
                {
                    NormalizeDefault(c[list].AsArray());
                }
            }
        }

        private static int MaxId(JsonNode node)
        {
            return node switch
            {
                JsonObject o => o.Select(p => p.Key == "id" && p.Value is JsonValue v && v.TryGetValue(out int id) ? id : MaxId(p.Value)).DefaultIfEmpty(0).Max(),
                JsonArray a => a.Select(MaxId).DefaultIfEmpty(0).Max(),
                _ => 0
            };
        }

        private IEnumerable<JsonObject> Customers => _seed["customers"].AsArray().Select(n => n.AsObject());

        public async Task<IResult> Handle(HttpContext ctx, string path)
        {
            HttpRequest req = ctx.Request;
            IFormCollection form = req.HasFormContentType ? await req.ReadFormAsync() : null;
            string F(string key) => form != null && form.ContainsKey(key) ? form[key].ToString() : req.Query[key].ToString();
            // The phone stand-in keeps Host: api.example, so handed-out URLs name the address the connection came to.
            IPAddress ip = ctx.Connection.LocalIpAddress ?? IPAddress.Loopback;
            ip = ip.IsIPv4MappedToIPv6 ? ip.MapToIPv4() : ip;
            string host = ip.AddressFamily == AddressFamily.InterNetworkV6 ? $"[{ip}]" : ip.ToString();
            string baseUrl = $"{req.Scheme}://{host}:{ctx.Connection.LocalPort}{req.PathBase}/rest_v1/";
            lock (this)
            {
                if (path.StartsWith("file/"))
                {
                    return ServeFile(path.Substring(5), Auth(req, F("token"))?.Customer);
                }
                try
                {
                    return Envelope(true, Route(path, F, req, baseUrl), null);
                }
                catch (ApiError e)
                {
                    return Envelope(false, e.Data, new JsonObject { ["code"] = e.Code, ["message"] = e.Message });
                }
            }
        }

        private static IResult Envelope(bool success, JsonNode data, JsonNode error)
        {
            var body = new JsonObject { ["success"] = success, ["data"] = data, ["error"] = error };
            return Results.Text(body.ToJsonString(JsonOptions), "application/json");
        }

        private Session Auth(HttpRequest req, string formToken)
        {
            string token = !string.IsNullOrEmpty(formToken) ? formToken : null;
            string header = req.Headers.Authorization.ToString();
            if (token == null && header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                token = header.Substring(7).Trim();
            }
            return token != null && _sessions.TryGetValue(token, out Session s) ? s : null;
        }

        private JsonNode Route(string path, Func<string, string> f, HttpRequest req, string baseUrl)
        {
            if (path == "rest/login")
            {
                return Login(f);
            }
            Session session = Auth(req, f("token"));
            if (session == null)
            {
                throw path == "customerDevice/setPushToken"
                    ? new ApiError(403, "Not logged in")
                    : new ApiError(401, "Invalid or expired token");
            }
            JsonObject c = session.Customer;
            JsonArray cards = c["cards"].AsArray();
            JsonArray addresses = c["addresses"].AsArray();
            switch (path)
            {
                case "customerDevice/changePassword":
                    if (f("currentPassword") != (string)c["password"])
                    {
                        throw new ApiError(400, "Current password is incorrect", false);
                    }
                    if (string.IsNullOrEmpty(f("newPassword")) || f("newPassword").Length > 32)
                    {
                        throw new ApiError(400, "The new password must have 1 to 32 characters", false);
                    }
                    c["password"] = f("newPassword");
                    return true;
                case "customerDevice/getCustomer":
                    return c["profile"].DeepClone();
                case "customerDevice/getCustomerState":
                    return new JsonObject
                    {
                        ["has_contract"] = c["contracts"].AsArray().Count > 0,
                        ["has_invoice"] = c["invoices"].AsArray().Count > 0,
                        ["has_order"] = c["orders"].AsArray().Count > 0,
                        ["has_prepaid"] = c["prepaids"].AsArray().Count > 0,
                        ["has_credit_card"] = cards.Count > 0,
                        ["has_shipping_address"] = addresses.Count > 0,
                        ["is_affiliate"] = (bool)c["is_affiliate"]
                    };
                case "customerDevice/getUsageLimitNotification":
                    return Notification(c).DeepClone();
                case "customerDevice/setUsageLimitNotification":
                    return SetNotification(c, f);
                case "customerDevice/setPushToken":
                    c["push_tokens"] ??= new JsonObject();
                    c["push_tokens"][session.DeviceId ?? ""] = f("push_token");
                    return null;
                case "site/GetPromotionItems":
                    return new JsonArray(_seed["promotions"].AsArray().Select(p => (JsonNode)new JsonObject
                    {
                        ["name"] = p["name"].DeepClone(),
                        ["image"] = baseUrl + "file/" + p["file"],
                        ["url"] = p["url"].DeepClone(),
                        ["starting"] = p["starting"]?.DeepClone()
                    }).ToArray());
                case "creditCard/list":
                    return new JsonArray(cards.OrderBy(n => (int)n["id"]).Select(n => (JsonNode)CardOut(n)).ToArray());
                case "creditCard/get":
                    return CardOut(Find(cards, f("id")));
                case "creditCard/create":
                case "creditCard/update":
                    return SaveCard(cards, f, path == "creditCard/create");
                case "creditCard/delete":
                    RemoveFrom(cards, Payable(Find(cards, f("id"))));
                    return null;
                case "creditCard/setdefault":
                    SetDefault(cards, Find(cards, f("id")));
                    return "ok";
                case "order/list":
                    return new JsonArray(c["orders"].AsArray()
                        .OrderByDescending(o => (string)o["created"]).ThenByDescending(o => (int)o["id"])
                        .Select(o => (JsonNode)OrderOut(o, baseUrl)).ToArray());
                case "order/get":
                    JsonNode detail = Find(c["orders"].AsArray(), f("id"))["detail"].DeepClone();
                    detail["totals"] ??= new JsonArray();
                    return detail;
                case "prepaid/list":
                    return new JsonArray(c["prepaids"].AsArray().Select(p => (JsonNode)PrepaidOut(p)).ToArray());
                case "prepaid/getReload":
                    return Reload(c, f("id"))["reload"].DeepClone();
                case "prepaid/createOrderFrom":
                    return OrderFromReload(c, Reload(c, f("id")), Find(cards, f("id_cc")));
                case "shipping/list":
                    return new JsonArray(addresses.OrderBy(n => (int)n["id"]).Select(n => n.DeepClone()).ToArray());
                case "shipping/get":
                    return Find(addresses, f("id")).DeepClone();
                case "shipping/create":
                case "shipping/update":
                    return SaveAddress(addresses, f, path == "shipping/create");
                case "shipping/delete":
                    RemoveFrom(addresses, Find(addresses, f("id")));
                    return null;
                case "shipping/setdefault":
                    SetDefault(addresses, Find(addresses, f("id")));
                    return null;
                case "contract/listContractItem":
                    return ListWithUsage(c["contracts"].AsArray(), "id_contract", baseUrl);
                case "contract/listInvoice":
                    return ListWithUsage(c["invoices"].AsArray(), "id_invoice", baseUrl);
                case "contract/usage":
                    return UsageOut(UsageOwner(c, f), baseUrl);
                case "contract/usageDetail":
                    return UsageRows(UsageOwner(c, f), f);
                default:
                    throw new ApiError(404, "Unknown route " + path);
            }
        }

        private JsonNode Login(Func<string, string> f)
        {
            JsonObject c = Customers.FirstOrDefault(x =>
                string.Equals((string)x["profile"]["email"], f("username"), StringComparison.OrdinalIgnoreCase)
                && (string)x["password"] == f("pswd"));
            if (c == null)
            {
                throw new ApiError(403, "Invalid e-mail or password");
            }
            string token = Guid.NewGuid().ToString("N");
            _sessions[token] = new Session { Customer = c, DeviceId = f("device_id") };
            c["last_login"] = new JsonObject { ["device_id"] = f("device_id"), ["platform"] = f("platform"), ["timezone"] = f("timezone_offset") };
            return new JsonObject { ["token"] = token, ["needToBeUpdated"] = "0", ["isCriticalUpdate"] = "0" };
        }

        private static JsonObject Find(JsonArray list, string id)
        {
            int.TryParse(id, out int n);
            return list.FirstOrDefault(x => (int)x["id"] == n)?.AsObject() ?? throw new ApiError(404, "Not found");
        }

        private static void RemoveFrom(JsonArray list, JsonObject item)
        {
            list.Remove(item);
            NormalizeDefault(list);
        }

        private static void SetDefault(JsonArray list, JsonObject item)
        {
            foreach (JsonNode x in list)
            {
                x["as_default"] = x == item;
            }
        }

        /// <summary>Once a list has rows, exactly one of them is the default (the lowest id if none is).</summary>
        private static void NormalizeDefault(JsonArray list)
        {
            JsonNode first = list.FirstOrDefault(x => (bool?)x["as_default"] == true)
                             ?? list.OrderBy(x => (int)x["id"]).FirstOrDefault();
            if (first != null)
            {
                SetDefault(list, first.AsObject());
            }
        }

        private static JsonObject Payable(JsonObject card)
        {
            if ((bool?)card["is_payment"] == true)
            {
                throw new ApiError(400, "This card is used for payments and cannot be changed");
            }
            return card;
        }

        private (string Code, string Name) Country(int id)
        {
            JsonNode row = _seed["countries"][id.ToString()];
            return row == null ? ("", "") : ((string)row[0], (string)row[1]);
        }

        private static string CardType(string num)
        {
            if (num.StartsWith("34") || num.StartsWith("37")) return "Amex";
            if (num.StartsWith("4")) return "Visa";
            if (num.StartsWith("5")) return "MasterCard";
            if (num.StartsWith("6")) return "Discover";
            return "Other";
        }

        private JsonObject CardOut(JsonNode card)
        {
            JsonObject o = card.DeepClone().AsObject();
            string num = (string)card["cc_num"];
            o["cc_num"] = new string('*', Math.Max(0, num.Length - 4)) + num.Substring(Math.Max(0, num.Length - 4));
            o["cc_type"] = CardType(num);
            o["ccv"] = "";
            o["cc_country_name"] = Country((int)card["cc_id_country"]).Name;
            return o;
        }

        private JsonNode SaveCard(JsonArray cards, Func<string, string> f, bool create)
        {
            JsonObject card = create ? new JsonObject { ["id"] = ++_nextId, ["is_payment"] = false } : Payable(Find(cards, f("id")));
            if (string.IsNullOrEmpty(f("holder_name"))) throw new ApiError(400, "Please enter the card holder name");
            if (string.IsNullOrEmpty(f("cc_num"))) throw new ApiError(400, "Please enter the card number");
            if (string.IsNullOrEmpty(f("ccv"))) throw new ApiError(400, "Please enter the CVV");
            int.TryParse(f("year"), out int year);
            int.TryParse(f("month"), out int month);
            if (year < 1 || year > 9999 || month < 1 || month > 12) throw new ApiError(400, "Invalid expiration date");
            if (create || !f("cc_num").Contains('*'))
            {
                card["cc_num"] = f("cc_num");
            }
            card["holder_name"] = f("holder_name");
            card["ccv"] = f("ccv");
            card["cc_exp_date"] = new DateTime(year, month, 1).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            int.TryParse(f("cc_id_country"), out int country);
            card["cc_id_country"] = country;
            foreach (string key in new[] { "cc_company", "cc_zip", "cc_city", "cc_address", "cc_address2" })
            {
                card[key] = f(key);
            }
            card["anet_customer_payment_profile_is_validated"] = true;
            card["as_default"] = f("as_default") == "1";
            if (create)
            {
                cards.Add(card);
            }
            if (f("as_default") == "1")
            {
                SetDefault(cards, card);
            }
            NormalizeDefault(cards);
            return CardOut(card);
        }

        private JsonNode SaveAddress(JsonArray addresses, Func<string, string> f, bool create)
        {
            JsonObject a = create ? new JsonObject { ["id"] = ++_nextId, ["as_default"] = false } : Find(addresses, f("id"));
            int.TryParse(f("ship_address_type"), out int type);
            int.TryParse(f("ship_id_country"), out int country);
            if (string.IsNullOrEmpty(f("ship_first_name"))) throw new ApiError(400, "Please enter the first name");
            if (string.IsNullOrEmpty(f("ship_last_name"))) throw new ApiError(400, "Please enter the last name");
            if (string.IsNullOrEmpty(f("ship_phone"))) throw new ApiError(400, "Please enter the phone");
            if (type <= 0) throw new ApiError(400, "Please choose the address type");
            if (country <= 0) throw new ApiError(400, "Please choose the country");
            if (string.IsNullOrEmpty(f("ship_zip"))) throw new ApiError(400, "Please enter the zip");
            if (string.IsNullOrEmpty(f("ship_city"))) throw new ApiError(400, "Please enter the city");
            if (string.IsNullOrEmpty(f("ship_address1"))) throw new ApiError(400, "Please enter the address");
            foreach (string key in new[] { "ship_first_name", "ship_last_name", "ship_company", "ship_phone", "ship_zip", "ship_city", "ship_address1", "ship_address2" })
            {
                a[key] = f(key);
            }
            a["ship_address_type"] = type;
            a["ship_address_type_name"] = (string)_seed["address_types"][type.ToString()] ?? "";
            a["ship_id_country"] = country;
            (string code, string name) = Country(country);
            a["ship_country_code"] = code;
            a["ship_country_name"] = name;
            foreach (string key in new[] { "info", "ship_state_code", "ship_state_name", "ship_non_us_state_name" })
            {
                a[key] ??= "";
            }
            if (create)
            {
                addresses.Add(a);
                NormalizeDefault(addresses);
            }
            return a.DeepClone();
        }

        private static JsonObject Notification(JsonObject c)
        {
            if (c["notification"] is JsonObject n)
            {
                return n;
            }
            n = new JsonObject();
            foreach (string k in new[] { "contract", "contract_sms", "rent", "rent_sms", "prepaid", "prepaid_sms" })
            {
                n["usage_limit_notification_" + k] = false;
            }
            foreach (string k in new[] { "rent_percent_limit_alarm", "rent_percent_limit_step", "contract_percent_limit_alarm", "contract_percent_limit_step", "prepaid_percent_limit_alarm", "prepaid_percent_limit_step" })
            {
                n[k] = 0;
            }
            foreach (string k in new[] { "rent_sum_limit_alarm", "rent_sum_limit_step", "contract_sum_limit_alarm", "contract_sum_limit_step" })
            {
                n[k] = 0.0;
            }
            n["usage_alarm_email"] = (string)c["profile"]["email"];
            return n;
        }

        /// <summary>Checks what NotificationValidator checks, in its order, then stores the settings.</summary>
        private static JsonNode SetNotification(JsonObject c, Func<string, string> f)
        {
            JsonObject n = Notification(c).DeepClone().AsObject();
            foreach (string k in n.Select(p => p.Key).ToList())
            {
                if (k.StartsWith("usage_limit_notification_"))
                {
                    n[k] = f(k) == "1";
                }
            }
            var checks = new (string Key, string Label, bool Percent)[]
            {
                ("rent_percent_limit_alarm", "Rent percentage alarm", true), ("rent_percent_limit_step", "Rent percentage step", true),
                ("rent_sum_limit_alarm", "Rent spending limit", false), ("rent_sum_limit_step", "Rent spending step", false),
                ("contract_percent_limit_alarm", "Contract percentage alarm", true), ("contract_percent_limit_step", "Contract percentage step", true),
                ("contract_sum_limit_alarm", "Contract spending limit", false), ("contract_sum_limit_step", "Contract spending step", false),
                ("prepaid_percent_limit_alarm", "Prepaid percentage alarm", false), ("prepaid_percent_limit_step", "Prepaid percentage step", false)
            };
            foreach ((string key, string label, bool percent) in checks)
            {
                bool isInt = key.Contains("percent");
                double.TryParse(f(key), NumberStyles.Float, isInt ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture, out double v);
                if (percent && v > 100) throw new ApiError(400, $"{label} must be less or equal to 100");
                if (v < 0) throw new ApiError(400, $"{label} must be positive");
                n[key] = isInt ? JsonValue.Create((int)v) : JsonValue.Create(v);
            }
            n["usage_alarm_email"] = f("usage_alarm_email");
            c["notification"] = n;
            c["profile"]["usage_alarm_email"] = f("usage_alarm_email");
            return n.DeepClone();
        }

        private static JsonNode FilesOut(JsonNode files, string baseUrl)
        {
            return new JsonArray((files?.AsArray() ?? new JsonArray()).Select(x => (JsonNode)new JsonObject
            {
                ["name"] = (string)x["name"],
                ["value"] = baseUrl + "file/" + x["file"]
            }).ToArray());
        }

        private static JsonObject OrderOut(JsonNode order, string baseUrl)
        {
            JsonObject o = order.DeepClone().AsObject();
            o.Remove("detail");
            o["files"] = FilesOut(order["files"], baseUrl);
            return o;
        }

        private static JsonObject PrepaidOut(JsonNode p)
        {
            JsonObject o = p.DeepClone().AsObject();
            o.Remove("reload");
            int inclMins = (int)p["incl_mins"], inclData = (int)p["incl_data"];
            o["used_mins_percentage"] = inclMins > 0 ? (int)p["used_mins"] * 100 / inclMins : 0;
            o["used_data_percentage"] = inclData > 0 ? (int)((double)p["used_data"] * 100 / inclData) : 0;
            return o;
        }

        private static JsonObject Reload(JsonObject c, string reloadId)
        {
            int.TryParse(reloadId, out int id);
            return c["prepaids"].AsArray().FirstOrDefault(p => (int)p["reload_id"] == id)?.AsObject()
                   ?? throw new ApiError(404, "Not found");
        }

        /// <summary>Orders the prepaid's reload offer, paid with the card: a new order, and the line gets the reload.</summary>
        private JsonNode OrderFromReload(JsonObject c, JsonObject prepaid, JsonObject card)
        {
            JsonNode reload = prepaid["reload"];
            double price = (double)reload["price"];
            string money = price.ToString("$0.00", CultureInfo.InvariantCulture);
            int id = ++_nextId;
            c["orders"].AsArray().Add(new JsonObject
            {
                ["id"] = id,
                ["created"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                ["id_shipping"] = null, ["shipping_name"] = "", ["address1"] = "", ["address2"] = "", ["zip"] = "",
                ["status"] = 1, ["status_name"] = "New", ["buy_type"] = 3, ["buy_type_name"] = "Prepaid reload",
                ["total"] = price, ["files"] = new JsonArray(),
                ["detail"] = new JsonObject
                {
                    ["is_rent"] = false,
                    ["totals"] = new JsonArray(new JsonObject { ["label"] = "Total", ["value"] = money }),
                    ["service_plans"] = new JsonArray(), ["kits"] = new JsonArray(),
                    ["products"] = new JsonArray(new JsonObject
                    {
                        ["name"] = "Reload " + prepaid["item_sp_number"], ["price"] = money, ["qty"] = "1", ["total"] = money, ["includes"] = (string)prepaid["reload_label"]
                    }),
                    ["additionals"] = new JsonArray(new JsonObject { ["name"] = "Paid with " + CardOut(card)["cc_num"], ["price"] = money })
                }
            });
            prepaid["incl_mins"] = (int)prepaid["incl_mins"] + (int)reload["incl_mins"];
            prepaid["incl_data"] = (int)prepaid["incl_data"] + (int)reload["incl_data"];
            prepaid["service_end"] = (string)reload["service_end"];
            return new JsonObject { ["id"] = id, ["name"] = "Order #" + id };
        }

        private static JsonNode ListWithUsage(JsonArray items, string idKey, string baseUrl)
        {
            return new JsonArray(items.Select(x =>
            {
                JsonObject o = x.DeepClone().AsObject();
                o.Remove("usage");
                o["buttons"] = new JsonObject { ["usage"] = x["usage"] == null ? null : $"{baseUrl}contract/usage?{idKey}={x["id"]}" };
                if (x["files"] != null)
                {
                    o["files"] = FilesOut(x["files"], baseUrl);
                }
                return (JsonNode)o;
            }).ToArray());
        }

        private static (JsonObject Usage, string Query) UsageOwner(JsonObject c, Func<string, string> f)
        {
            string key = string.IsNullOrEmpty(f("id_invoice")) ? "id_contract" : "id_invoice";
            JsonObject owner = Find(c[key == "id_invoice" ? "invoices" : "contracts"].AsArray(), f(key));
            return (owner["usage"] as JsonObject ?? throw new ApiError(404, "No usage"), $"{key}={owner["id"]}");
        }

        /// <summary>A group's rows are built from its seed description: count, call type, unit, unit price and start date.</summary>
        private static List<JsonObject> GroupRows(JsonNode group)
        {
            DateTime from = DateTime.Parse((string)group["from"], CultureInfo.InvariantCulture);
            double price = (double)group["price"];
            string unit = (string)group["unit"];
            bool numbered = (bool?)group["numbered"] ?? false;
            return Enumerable.Range(0, (int)group["count"]).Select(i =>
            {
                int qty = 1 + i * 7 % 15;
                return new JsonObject
                {
                    ["date"] = from.AddMinutes(i * 277).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture),
                    ["used"] = $"{qty} {unit}",
                    ["call_type"] = (string)group["call_type"],
                    ["called_number"] = numbered ? $"+1 415 555 {1000 + i * 37 % 9000:0000}" : "",
                    ["Price"] = price.ToString("$0.00", CultureInfo.InvariantCulture),
                    ["Total"] = (qty * price).ToString("$0.00", CultureInfo.InvariantCulture)
                };
            }).ToList();
        }

        private static double Sum(IEnumerable<JsonObject> rows)
        {
            return rows.Sum(r => double.Parse(((string)r["Total"]).TrimStart('$'), CultureInfo.InvariantCulture));
        }

        private static JsonNode UsageOut((JsonObject Usage, string Query) owner, string baseUrl)
        {
            JsonArray Headers(string period) => new JsonArray(owner.Usage[period].AsArray().Select((g, i) =>
            {
                List<JsonObject> rows = GroupRows(g);
                return (JsonNode)new JsonObject
                {
                    ["title"] = (string)g["title"],
                    ["sub_total"] = Sum(rows).ToString("$0.00", CultureInfo.InvariantCulture),
                    ["count"] = rows.Count,
                    ["usage_detail_url"] = rows.Count == 0 ? null : $"{baseUrl}contract/usageDetail?{owner.Query}&period={period}&group={i}"
                };
            }).ToArray());
            double total = Sum(owner.Usage["current"].AsArray().SelectMany(GroupRows));
            return new JsonObject
            {
                ["total"] = total.ToString("$0.00", CultureInfo.InvariantCulture),
                ["current"] = Headers("current"),
                ["previous"] = Headers("previous")
            };
        }

        private static JsonNode UsageRows((JsonObject Usage, string Query) owner, Func<string, string> f)
        {
            JsonArray groups = owner.Usage[f("period") == "previous" ? "previous" : "current"].AsArray();
            int.TryParse(f("group"), out int g);
            if (g < 0 || g >= groups.Count) throw new ApiError(404, "Not found");
            int.TryParse(f("offset"), out int offset);
            int limit = int.TryParse(f("limit"), out int l) ? l : 100;
            return new JsonArray(GroupRows(groups[g]).Skip(Math.Max(0, offset)).Take(Math.Max(0, limit)).Select(r => (JsonNode)r).ToArray());
        }

        /// <summary>Serves a document of the customer's orders or invoices, or a promotion image, as a placeholder file.</summary>
        private IResult ServeFile(string name, JsonObject c)
        {
            IEnumerable<JsonNode> docs = c == null ? Enumerable.Empty<JsonNode>()
                : c["orders"].AsArray().Concat(c["invoices"].AsArray()).SelectMany(x => x["files"]?.AsArray() ?? new JsonArray());
            JsonNode doc = docs.FirstOrDefault(x => (string)x["file"] == name);
            JsonNode promo = _seed["promotions"].AsArray().FirstOrDefault(p => (string)p["file"] == name);
            if (doc == null && promo == null)
            {
                return Results.NotFound();
            }
            return name.EndsWith(".png")
                ? Results.Bytes(Placeholder.Png(name), "image/png")
                : Results.Bytes(Placeholder.Pdf($"{doc?["name"] ?? promo["name"]} - {name}"), "application/pdf");
        }
    }
}
