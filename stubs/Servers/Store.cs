// Stand-in for the game's servers: the store. Products with limits per player, the pay-order
// HTTP answer, and the grant with its 0x000503 push when the billing stand-in reports a payment.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using LitJson;
using loginServer.pay.s2c;

namespace ElmeTia.Servers
{
    public partial class Player
    {
        /// <summary>Times each product was bought.</summary>
        public readonly Dictionary<int, int> Bought = new Dictionary<int, int>();
    }

    public class Product
    {
        public int ID;
        public string Name;
        public float Price;
        public int Gold, GoldExtra;
        /// <summary>-1: no limit.</summary>
        public int LimitTimes = -1;
        public bool IsRecommend;
        public int MemberOrder, MemberOrderDays;
    }

    public class PayOrder
    {
        public string ID;
        public Player Player;
        public Product Product;
        public bool Paid;
    }

    public partial class ServerHost
    {
        /// <summary>The store: 1-6 in the normal tab, 102-103 among the offers, 100 first pay and 101 the new player's pack (once each).</summary>
        public readonly List<Product> Products = new List<Product>
        {
            new Product { ID = 1, Name = "6元金币", Price = 6, Gold = 6000 },
            new Product { ID = 2, Name = "30元金币", Price = 30, Gold = 30000, GoldExtra = 1500 },
            new Product { ID = 3, Name = "68元金币", Price = 68, Gold = 68000, GoldExtra = 5000 },
            new Product { ID = 4, Name = "128元金币", Price = 128, Gold = 128000, GoldExtra = 12000 },
            new Product { ID = 5, Name = "328元金币", Price = 328, Gold = 328000, GoldExtra = 40000 },
            new Product { ID = 6, Name = "648元金币", Price = 648, Gold = 648000, GoldExtra = 100000 },
            new Product { ID = 100, Name = "首充礼包", Price = 6, Gold = 12000, LimitTimes = 1, MemberOrder = 1, MemberOrderDays = 7 },
            new Product { ID = 101, Name = "新手礼包", Price = 1, Gold = 3000, LimitTimes = 1 },
            new Product { ID = 102, Name = "特惠礼包", Price = 12, Gold = 20000, LimitTimes = 3, IsRecommend = true },
            new Product { ID = 103, Name = "超值礼包", Price = 50, Gold = 90000, LimitTimes = 2, IsRecommend = true },
        };
        public readonly List<PayOrder> Orders = new List<PayOrder>();
        /// <summary>
        /// Only a test sets this, beside the billing stand-in's own switch: /paid then grants the
        /// order. No start, setting or console command sets it; an order stays unpaid.
        /// </summary>
        public bool PaysForTest;

        partial void RegisterStore()
        {
            Login.On(0x000500, (c, data) =>
            {
                var reply = new QueryPayOrderItem();
                foreach (Product pr in Products)
                {
                    int bought = c.Player.Bought.TryGetValue(pr.ID, out int n) ? n : 0;
                    reply.list.Add(new PayOrderItem
                    {
                        id = pr.ID,
                        name = pr.Name,
                        price = pr.Price,
                        gold = pr.Gold,
                        goldExtra = pr.GoldExtra,
                        limitTimes = pr.LimitTimes,
                        availableTimes = pr.LimitTimes < 0 ? -1 : Math.Max(0, pr.LimitTimes - bought),
                        isRecommend = pr.IsRecommend,
                        isPepeatable = pr.LimitTimes < 0,
                        memberOrder = pr.MemberOrder,
                        memberOrderDays = pr.MemberOrderDays,
                        productID = "elmetia.product." + pr.ID,
                    });
                }
                c.Send(0x000500, reply);
            });

            // The pay order the channel's store asks for: an order id for the player's product.
            PostHandlers["/payorder"] = form =>
            {
                var f = Form(form);
                Player p = State.Players.FirstOrDefault(x => x.Session == f.Get("sessionID"));
                Product pr = Products.FirstOrDefault(x => x.ID.ToString() == f.Get("payItemID"));
                JsonData reply = new JsonData();
                if (p == null || pr == null)
                {
                    reply["code"] = 1;
                    reply["msg"] = "no such player or product";
                    return reply.ToJson();
                }
                PayOrder order = new PayOrder { ID = "PO" + (Orders.Count + 1).ToString("D6"), Player = p, Product = pr };
                Orders.Add(order);
                reply["code"] = 0;
                reply["orderID"] = order.ID;
                reply["payItemID"] = pr.ID;
                reply["productName"] = pr.Name;
                reply["price"] = pr.Price.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
                reply["notifyURL"] = string.Format("http://127.0.0.1:{0}/paid", HttpPort);
                return reply.ToJson();
            };

            // The billing service's word that an order was paid: the product is granted and pushed.
            // Billing answers unpaid; only a test that has switched PaysForTest on gets an order paid.
            PostHandlers["/paid"] = form =>
            {
                PayOrder order = Orders.FirstOrDefault(o => o.ID == Form(form).Get("orderID"));
                if (order == null || order.Paid) return "unknown or already paid";
                if (!PaysForTest) return "unpaid";
                order.Paid = true;
                Player p = order.Player;
                Product pr = order.Product;
                p.Bought[pr.ID] = (p.Bought.TryGetValue(pr.ID, out int n) ? n : 0) + 1;
                p.Score += pr.Gold + pr.GoldExtra;
                if (pr.MemberOrder > p.MemberOrder) p.MemberOrder = pr.MemberOrder;
                p.LoginConn?.Send(0x000503, new PaymentNotify
                {
                    payOrderID = order.ID,
                    currencyType = "CNY",
                    currencyAmount = pr.Price,
                    payItemID = pr.ID,
                    score = pr.Gold + pr.GoldExtra,
                    memberOrder = p.MemberOrder,
                    currentScore = p.Score,
                    currentInsure = p.Insure,
                });
                PushScore(p);
                return "ok";
            };
        }

        private static System.Collections.Specialized.NameValueCollection Form(string form)
        {
            var values = new System.Collections.Specialized.NameValueCollection();
            foreach (string kv in form.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = kv.Split(new[] { '=' }, 2);
                values[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
            }
            return values;
        }
    }
}
