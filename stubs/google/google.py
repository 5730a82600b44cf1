#!/usr/bin/python3
# Google stand-in: a small search server that the browser reaches as its HTTP proxy
# (http_proxy=http://127.0.0.1:PORT), so http://www.google.com lands here. Any page answers a search
# form whose text input is named q; its submit (GET /search?q=...) answers a results page showing
# the query. Every query received is logged, one line each: "query: <keyword>".
#   python3 stubs/google/google.py [--port 8118] [--log google.log]
import argparse
import html
import http.server
import sys
from urllib.parse import parse_qs, urlsplit

FORM = """<!DOCTYPE html><html><head><title>Google</title></head><body>
<form action="/search" method="get"><input type="text" name="q" title="Search"><input type="submit" value="Google Search"></form>
</body></html>"""

RESULTS = """<!DOCTYPE html><html><head><title>{0} - Google Search</title></head><body>
<form action="/search" method="get"><input type="text" name="q" value="{0}"></form>
<p id="result-stats">Results for <b id="query">{0}</b></p></body></html>"""


class Search(http.server.BaseHTTPRequestHandler):
    log = None

    def log_message(self, *args):
        pass

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/search":
            query = parse_qs(url.query).get("q", [""])[0]
            line = "query: %s" % query
            print(line, flush=True)
            if Search.log:
                with open(Search.log, "a", encoding="utf-8") as log:
                    log.write(line + "\n")
            page = RESULTS.format(html.escape(query))
        else:
            page = FORM
        data = page.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_CONNECT(self):
        # No https here: the browser falls back to http.
        self.send_error(502, "No https in the Google stand-in")


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8118)
    parser.add_argument("--log")
    options = parser.parse_args()
    Search.log = options.log
    server = http.server.ThreadingHTTPServer(("127.0.0.1", options.port), Search)
    print("Google stand-in listening on 127.0.0.1:%d" % options.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    sys.exit(main())
