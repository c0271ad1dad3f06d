"""Starts the site with ./serve, checks the PayPal form that PaymentForPayableUser.aspx
serves for each payer, stops the site and prints 'N passed, N failed'."""
import os, signal, subprocess, sys, time, urllib.request
from html.parser import HTMLParser

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
PAGE = "http://127.0.0.1:8080/PaymentForPayableUser.aspx?"
SITE = "https://www.jobsite.example/Job/"
BASE = [("cmd", "_cart"), ("upload", "1"), ("business", "info@jobsite.example"),
        ("cancel_return", "https://jobsite.example/Job/Error.aspx")]


class Form(HTMLParser):
    def __init__(self):
        super().__init__()
        self.action, self.fields = None, []

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        if tag == "form" and a.get("id") == "Form1":
            self.action = a.get("action")
        if tag == "input" and a.get("type") == "hidden" and not a["name"].startswith("__"):
            self.fields.append((a["name"], a.get("value")))


def fields(query):
    form = Form()
    form.feed(urllib.request.urlopen(PAGE + query, timeout=120).read().decode())
    assert form.action == "https://www.paypal.com/cgi-bin/webscr", form.action
    return form.fields


def cart(item, price, back):
    return BASE + [("item_name_1", item), ("amount_1", price), ("quantity_1", "1"), ("rm", "2"),
                   ("return", SITE + "ConfirmPayment.aspx?" + back), ("cancel_return", SITE + "Error.aspx?" + back)]


def check(query, expected):
    got = fields(query)
    assert got == expected, "%s:\n got      %s\n expected %s" % (query, got, expected)


def test_exam_fee():
    expected = cart("A7", "25", "a=A7&b=25&ExamID=E3")
    expected.insert(5, ("item_name_2", "E3"))
    check("a=A7&b=25&ExamID=E3", expected)


def test_job_seeker_fee():
    check("a=JS12&b=10", cart("Job Seeker/Candidate ID: JS12", "10", "a=JS12&b=10"))


def test_company_fee():
    check("a=JC4&b=50", cart("Company ID: JC4", "50", "a=JC4&b=50"))


def test_job_posting_fee_returns_by_job_type():
    check("a=JC4&b=30&jid=J9", cart("Job ID: J9", "30", "a=JC4&b=30&jid=J9"))
    check("a=JC4&b=30&jid=J9&jobtype=1&recent=1", cart("Job ID: J9", "30", "a=JC4&b=30&jid=J9&jobtype=1&recent=1"))
    check("a=JC4&b=30&jid=J9&jobtype=1&pre=1", cart("Job ID: J9", "30", "a=JC4&b=30&jid=J9&jobtype=1&pre=1"))
    check("a=JC4&b=30&jid=J9&jobtype=1", cart("Job ID: J9", "30", "")[:8])


def test_no_payer_gives_no_item():
    check("b=10", BASE)
    check("a=XX1&b=10", BASE)


def main():
    site = subprocess.Popen([os.path.join(ROOT, "serve")], start_new_session=True)
    passed = failed = 0
    try:
        for _ in range(120):
            try:
                urllib.request.urlopen(PAGE, timeout=120)
                break
            except OSError:
                if site.poll() is not None:
                    sys.exit("./serve stopped")
                time.sleep(1)
        for name, test in sorted(globals().items()):
            if name.startswith("test_"):
                try:
                    test()
                    passed += 1
                    print("PASS", name)
                except Exception as e:
                    failed += 1
                    print("FAIL", name, e)
    finally:
        os.killpg(site.pid, signal.SIGTERM)
        site.wait()
    print("%d passed, %d failed" % (passed, failed))
    sys.exit(1 if failed else 0)


if __name__ == "__main__":
    main()
