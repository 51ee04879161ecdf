#!/usr/bin/env python3
"""Stand-in for the web site www.halloffame.example (the great hall of fame and the SpaceTribes.Net
lobby), which can't be had. It answers the client's POSTs when the client runs with
http_proxy=http://127.0.0.1:<port>. Usage: python3 server.py [port]  (default 8080).
The hall is kept in halloffame.txt in the working folder, the open games in memory."""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

HALL = "halloffame.txt"
games = {}  # address -> row "address;game;version;opened;players", as Lobby1 posts it


def hall():
    try:
        with open(HALL) as f:
            rows = [line.strip().split(";") for line in f if line.strip()]
    except FileNotFoundError:
        rows = []
    rows.sort(key=lambda r: -int(r[3]))
    # HallOfFame.ShowHall draws only a list of at least ten rows
    table = rows + [["---", "---", "---", "000000"]] * (10 - len(rows))
    return "OK\n%d\n%s" % (len(rows), ",".join(";".join(r) for r in table))


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        form = dict(p.split("=", 1) for p in body.split("&") if "=" in p)
        page = self.path.rsplit("/", 1)[-1]
        out = "OK"
        if page == "GetGreatHallOfFame.php":
            out = hall()
        elif page == "AddGreatHallOfFame.php":
            row = [form.get(k, "").translate(str.maketrans("", "", ",;\r\n"))
                   for k in ("Leader", "Tribe", "Difficulty", "Fame")]
            if row[3].isdigit():
                with open(HALL, "a") as f:
                    f.write(";".join(row) + "\n")
        elif page == "GetGames.php":
            out = "\n".join(games.values())
        elif page == "AddGame.php":
            games[form.get("Game", "").split(";")[0]] = form.get("Game", "")
        elif page == "DeleteGame.php":
            games.pop(form.get("IP"), None)
        else:
            return self.send_error(404)
        data = out.encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Handler).serve_forever()
