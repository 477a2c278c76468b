/*
 * Requests the Default, DetailCom and OutWord pages of the shared site. It checks their HTML, the
 * redirect from a form postback and the .doc export. Rounds come from AddRound, so product names
 * read Product followed by the product ID.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class PagesTests
{
    private readonly SiteFixture site;

    public PagesTests(SiteFixture site)
    {
        this.site = site;
    }

    [Fact]
    public void DefaultListsRunningRoundsWithNameCutDescriptionAndPrice()
    {
        int running = site.AddRound();
        int stopped = site.AddRound("ComState=2");
        // 76 characters, so the page must show only the first 75 followed by an ellipsis.
        string description = new string('d', 75) + "e";
        site.Exec("UPDATE Product SET Proinfo=@p0, ShiPrice=123.5 WHERE ID=(SELECT ShopId FROM Compete WHERE ID=@p1)", description, running);

        string page = site.Get("Default.aspx");

        // The link text is the product name: Product followed by the round's ShopId.
        Assert.Contains("DetailCom.aspx?cid=" + running + "\">Product" + site.Exec("SELECT ShopId FROM Compete WHERE ID=@p0", running) + "<", page);
        Assert.Contains("<p>" + new string('d', 75) + "...</p>", page);
        Assert.Contains("123.5", page);
        // Only running rounds are listed; the ComState 2 round has no link.
        Assert.DoesNotContain("DetailCom.aspx?cid=" + stopped + "\"", page);
    }

    [Fact]
    public void DetailComCarriesTheXmlNameAndItsButtonRedirectsToOutWord()
    {
        int round = site.AddRound();

        string page = site.Get("DetailCom.aspx?cid=" + round);

        // The hidden field carries the round's CompeteXmlName.
        Assert.Contains("name=\"name\" id=\"name\" type=\"hidden\" value=\"Action/ActionXml/" + round + ".config\"", page);
        Dictionary<string, string> form = new Dictionary<string, string> { { "btn", "x" } };
        // A Web Forms postback needs the page's own __VIEWSTATE and __EVENTVALIDATION, so they are
        // scraped from the GET response and sent back with the button field.
        foreach (string field in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
        {
            form[field] = Regex.Match(page, "id=\"" + field + "\" value=\"([^\"]*)\"").Groups[1].Value;
        }
        HttpResponseMessage post = site.Send(new HttpRequestMessage(HttpMethod.Post, "DetailCom.aspx?cid=" + round) { Content = new FormUrlEncodedContent(form) }, 0);
        // The client does not follow redirects, so the 302 and its Location header stay visible.
        Assert.Equal(HttpStatusCode.Found, post.StatusCode);
        Assert.Equal("/Action/OutWord.aspx?cid=" + round, post.Headers.Location.OriginalString);

        // GetState is called directly; 0 and 1 map to the same two labels that getComSec shows.
        Action_DetailCom detail = new Action_DetailCom();
        Assert.Equal("启用", detail.GetState("0"));
        Assert.Equal("停用", detail.GetState("1"));
    }

    [Fact]
    public void OutWordSendsTheRoundsResultAsAWordDocument()
    {
        int round = site.AddRound("InitPrice=42.5");
        int first = site.AddUser(), second = site.AddUser();
        // Two bids five seconds apart, the later one at the final price 42.5.
        site.Insert("CompleteHistory", "CompeteID,UserId,BidPrice,IP,AddTime", round, first, 42.0, "10.1.2.3", DateTime.Now.AddSeconds(-5));
        site.Insert("CompleteHistory", "CompeteID,UserId,BidPrice,IP,AddTime", round, second, 42.5, "10.1.2.4", DateTime.Now);

        HttpResponseMessage response = site.Send(new HttpRequestMessage(HttpMethod.Get, "OutWord.aspx?cid=" + round), 0);
        string body = response.Content.ReadAsStringAsync().Result;

        Assert.Equal("application/msword", response.Content.Headers.ContentType.MediaType);
        Assert.Matches("^attachment; filename=\\d+\\.doc$", response.Content.Headers.ContentDisposition.ToString());
        Assert.Contains("Product" + site.Exec("SELECT ShopId FROM Compete WHERE ID=@p0", round) + "第", body);
        Assert.Contains("¥42.50", body);
        // The export shows the bid count 2, both bidders' names, and the IPs with their last part
        // replaced by *.
        Assert.Matches("color:#666666'>2 </span>", body);
        Assert.Contains(">u" + first + "</a>", body);
        Assert.Contains(">u" + second + "</a>", body);
        Assert.Contains("10.1.2.*<o:p>", body);
        Assert.DoesNotContain("10.1.2.3", body);

        // An unknown round yields an empty body.
        Assert.Equal("", site.Get("OutWord.aspx?cid=999999"));
    }
}
