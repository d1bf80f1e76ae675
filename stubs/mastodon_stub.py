#!/usr/bin/env python3
"""A stand-in for a Mastodon server, made for this project's tests and manual runs.

It keeps everything in memory, listens on 127.0.0.1 only and serves the small
part of the Mastodon API that the client uses. The only seeded data are the
accounts in accounts.json beside this file; every toot, favourite, boost,
follow, mute, block and upload comes through the API.

    python3 stubs/mastodon_stub.py --port 3000
"""
import argparse
import html
import itertools
import json
import mimetypes
import os
import queue
import re
import secrets
import struct
import threading
import zlib
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
VISIBILITIES = ("public", "unlisted", "private", "direct")
LIMIT = 20             # statuses, accounts or tags in one answer
TOKEN = re.compile(r"(https?://[^\s<>\"]+)"
                   r"|(?<![\w/&])#(\w+)"
                   r"|(?<![\w/])@(\w+)(?:@[\w.-]+(?::\d+)?)?")

lock = threading.RLock()
new_ids = itertools.count(1)
accounts = {}          # id -> account record
by_name = {}           # lower-case username -> account id
apps = {}              # client_id -> app record
tokens = {}            # access token -> (account id, app record)
statuses = {}          # id -> status record
favourites = []        # (account id, status id), oldest first
follows, mutes, blocks = set(), set(), set()   # (actor id, target id)
media = {}             # id -> uploaded file
streams = []           # open event streams

class ApiError(Exception):
    def __init__(self, code, message):
        super().__init__(message)
        self.code = code

def next_id():
    return str(next(new_ids))

def now():
    return datetime.now(timezone.utc).strftime("%Y-%m-%dT%H:%M:%S.%f")[:-3] + "Z"

def not_found():
    return ApiError(404, "Record not found")


# ---------------------------------------------------------------- rules

def may_see(reader, s):
    if s["reblog"]:
        return s["reblog"] in statuses and may_see(reader, statuses[s["reblog"]])
    if s["visibility"] in ("public", "unlisted") or reader in [s["account"]] + s["mentions"]:
        return True
    return s["visibility"] == "private" and (reader, s["account"]) in follows

def silenced(reader, author):
    return (reader, author) in mutes or (reader, author) in blocks

def hidden(reader, s):
    authors = [s["account"]]
    if s["reblog"]:
        authors.append(statuses[s["reblog"]]["account"])
    return any(silenced(reader, a) for a in authors)

def shown(reader, s):
    return may_see(reader, s) and not hidden(reader, s)

def in_home(reader, s):
    followed = s["account"] == reader or (reader, s["account"]) in follows
    return followed and shown(reader, s)

def in_public(reader, s):
    return s["visibility"] == "public" and not s["reblog"] and not hidden(reader, s)

def visible_status(reader, sid):
    s = statuses.get(sid)
    if s is None or not may_see(reader, s):
        raise not_found()
    return s

def boost_by(account, sid):
    for s in statuses.values():
        if s["reblog"] == sid and s["account"] == account:
            return s
    return None


# ---------------------------------------------------------------- JSON views

def account_json(aid, base):
    a = accounts[aid]
    avatar = f"{base}/avatars/{aid}.png"
    return {
        "id": aid, "username": a["username"], "acct": a["username"],
        "display_name": a["display_name"], "locked": False, "note": a["note"],
        "url": f"{base}/@{a['username']}", "avatar_static": avatar,
        "followers_count": sum(1 for f in follows if f[1] == aid),
        "following_count": sum(1 for f in follows if f[0] == aid),
        "statuses_count": sum(1 for s in statuses.values() if s["account"] == aid),
    }

def media_json(mid, base):
    m = media[mid]
    url = f"{base}/media/{mid}{m['ext']}"
    return {"id": mid, "type": m["type"], "url": url, "text_url": url}

def render(text, base):
    """Turn toot text into Mastodon-like HTML with links, tags and mentions."""
    out, pos = [], 0
    for m in TOKEN.finditer(text):
        out.append(html.escape(text[pos:m.start()], quote=False))
        url, tag, user = m.groups()
        if url:
            out.append(f'<a href="{html.escape(url)}">{html.escape(url, quote=False)}</a>')
        elif tag:
            out.append(f'<a href="{base}/tags/{quote(tag.lower())}" class="mention hashtag">'
                       f'#<span>{html.escape(tag)}</span></a>')
        elif user.lower() in by_name:
            out.append(f'<span class="h-card"><a href="{base}/@{user.lower()}" '
                       f'class="u-url mention">@<span>{user.lower()}</span></a></span>')
        else:
            out.append(html.escape(m.group(0), quote=False))
        pos = m.end()
    out.append(html.escape(text[pos:], quote=False))
    return "<p>" + "".join(out).replace("\r", "").replace("\n", "<br />") + "</p>"

def status_json(s, reader, base):
    sid = s["id"]
    user = accounts[s["account"]]["username"]
    reblog = statuses[s["reblog"]] if s["reblog"] else None
    return {
        "id": sid,
        "uri": f"{base}/users/{user}/statuses/{sid}",
        "url": f"{base}/@{user}/{sid}",
        "account": account_json(s["account"], base),
        "in_reply_to_id": s["in_reply_to_id"],
        "in_reply_to_account_id": s["in_reply_to_account_id"],
        "reblog": status_json(reblog, reader, base) if reblog else None,
        "content": "" if reblog else render(s["text"], base),
        "created_at": s["created_at"],
        "reblogs_count": sum(1 for b in statuses.values() if b["reblog"] == sid),
        "favourites_count": sum(1 for f in favourites if f[1] == sid),
        "reblogged": boost_by(reader, sid) is not None,
        "favourited": (reader, sid) in favourites,
        "sensitive": s["sensitive"],
        "spoiler_text": s["spoiler_text"],
        "visibility": s["visibility"],
        "media_attachments": [media_json(m, base) for m in s["media"]],
        "mentions": [{"id": a, "username": accounts[a]["username"],
                      "acct": accounts[a]["username"],
                      "url": f"{base}/@{accounts[a]['username']}"} for a in s["mentions"]],
        "tags": [{"name": t, "url": f"{base}/tags/{quote(t)}"} for t in s["tags"]],
        "application": s["application"],
    }

def relationship_json(me, other):
    return {"following": (me, other) in follows, "blocking": (me, other) in blocks,
            "muting": (me, other) in mutes}

def statuses_json(items, reader, base):
    return [status_json(s, reader, base) for s in items]


# ---------------------------------------------------------------- streams

def send_event(stream, event, data):
    stream["queue"].put(f"event: {event}\ndata: {data}\n\n")

def stream_shows(stream, s):
    if stream["kind"] == "user":
        return in_home(stream["account"], s)
    return in_public(stream["account"], s)

def push_update(s):
    for st in streams:
        if stream_shows(st, s):
            send_event(st, "update", json.dumps(status_json(s, st["account"], st["base"])))

def push_delete(s):
    for st in streams:
        if stream_shows(st, s):
            send_event(st, "delete", s["id"])

def notify(kind, recipient, actor, status=None):
    if recipient == actor or silenced(recipient, actor):
        return
    note = {"id": next_id(), "type": kind, "created_at": now(), "account": actor,
            "status": status["id"] if status else None}
    for st in streams:
        if st["kind"] == "user" and st["account"] == recipient:
            body = dict(note, account=account_json(actor, st["base"]))
            body["status"] = status_json(status, recipient, st["base"]) if status else None
            send_event(st, "notification", json.dumps(body))


# ---------------------------------------------------------------- routes

ROUTES = []

def route(method, pattern, auth=True, stream=False):
    def add(func):
        ROUTES.append((method, re.compile(pattern), auth, stream, func))
        return func
    return add

def field(req, name, default=""):
    values = req.form.get(name)
    return values[0] if values else default

def newest_first(test):
    found = [s for s in statuses.values() if test(s)]
    found.sort(key=lambda s: int(s["id"]), reverse=True)
    return found[:LIMIT]

@route("POST", r"/api/v1/apps", auth=False)
def create_app(req):
    app = {"client_id": secrets.token_hex(16), "client_secret": secrets.token_hex(16),
           "name": field(req, "client_name", "app"), "website": field(req, "website") or None}
    apps[app["client_id"]] = app
    return {"client_id": app["client_id"], "client_secret": app["client_secret"]}

@route("POST", r"/oauth/token", auth=False)
def create_token(req):
    if field(req, "grant_type") != "password":
        raise ApiError(400, "unsupported_grant_type")
    app = apps.get(field(req, "client_id"))
    if app is None or app["client_secret"] != field(req, "client_secret"):
        raise ApiError(401, "invalid_client")
    email, password = field(req, "username").lower(), field(req, "password")
    for aid, a in accounts.items():
        if a["email"].lower() == email and a["password"] == password:
            token = secrets.token_hex(24)
            tokens[token] = (aid, app)
            return {"access_token": token}
    raise ApiError(400, "invalid_grant")

@route("GET", r"/api/v1/accounts/verify_credentials")
def verify_credentials(req):
    return account_json(req.reader, req.base)

@route("GET", r"/api/v1/instance")
def instance(req):
    return {"uri": req.host, "urls": {"streaming_api": f"ws://{req.host}"}}

@route("GET", r"/api/v1/timelines/(home|public)")
def timeline(req, kind):
    test = in_home if kind == "home" else in_public
    return statuses_json(newest_first(lambda s: test(req.reader, s)), req.reader, req.base)

@route("GET", r"/api/v1/timelines/tag/([^/]+)", auth=False)
def tag_timeline(req, tag):
    tag = unquote(tag).lstrip("#").lower()
    found = newest_first(lambda s: in_public(req.reader, s) and tag in s["tags"])
    return statuses_json(found, req.reader, req.base)

@route("GET", r"/api/v1/favourites")
def favourites_list(req):
    found = [statuses[sid] for aid, sid in reversed(favourites) if aid == req.reader]
    found = [s for s in found if shown(req.reader, s)][:LIMIT]
    return statuses_json(found, req.reader, req.base)

@route("GET", r"/api/v1/statuses/(\d+)/context")
def context(req, sid):
    s = visible_status(req.reader, sid)
    ancestors, parent = [], statuses.get(s["in_reply_to_id"])
    while parent is not None:
        if may_see(req.reader, parent):
            ancestors.insert(0, parent)
        parent = statuses.get(parent["in_reply_to_id"])
    descendants = []

    def walk(pid):
        children = [c for c in statuses.values() if c["in_reply_to_id"] == pid]
        for child in sorted(children, key=lambda c: int(c["id"])):
            if may_see(req.reader, child):
                descendants.append(child)
            walk(child["id"])
    walk(sid)
    return {"ancestors": statuses_json(ancestors, req.reader, req.base),
            "descendants": statuses_json(descendants, req.reader, req.base)}

def add_status(req, **fields):
    s = {"id": next_id(), "account": req.reader, "created_at": now(), "text": "",
         "reblog": None, "in_reply_to_id": None, "in_reply_to_account_id": None,
         "visibility": "public", "sensitive": False, "spoiler_text": "", "media": [],
         "mentions": [], "tags": [],
         "application": {"name": req.app["name"], "website": req.app["website"]}}
    s.update(fields)
    statuses[s["id"]] = s
    push_update(s)
    return s

@route("POST", r"/api/v1/statuses")
def post_status(req):
    text = field(req, "status")
    visibility = field(req, "visibility", "public") or "public"
    if visibility not in VISIBILITIES:
        raise ApiError(422, "Validation failed: Visibility is not included in the list")
    media_ids = req.form.get("media_ids[]", [])
    for mid in media_ids:
        if mid not in media or media[mid]["owner"] != req.reader:
            raise ApiError(422, "Validation failed: Media is invalid")
    if not text.strip() and not media_ids:
        raise ApiError(422, "Validation failed: Text can't be blank")
    reply_to = field(req, "in_reply_to_id")
    parent = visible_status(req.reader, reply_to) if reply_to not in ("", "0") else None
    tags, mentions = [], []
    for m in TOKEN.finditer(text):
        tag, user = m.group(2), m.group(3)
        if tag and tag.lower() not in tags:
            tags.append(tag.lower())
        if user and user.lower() in by_name and by_name[user.lower()] not in mentions:
            mentions.append(by_name[user.lower()])
    if parent and parent["account"] not in mentions:
        mentions.append(parent["account"])
    if req.reader in mentions:
        mentions.remove(req.reader)
    s = add_status(req, text=text, visibility=visibility, media=media_ids,
                   mentions=mentions, tags=tags, spoiler_text=field(req, "spoiler_text"),
                   sensitive=field(req, "sensitive").lower() in ("true", "1"),
                   in_reply_to_id=parent["id"] if parent else None,
                   in_reply_to_account_id=parent["account"] if parent else None)
    for aid in mentions:
        notify("mention", aid, req.reader, s)
    return status_json(s, req.reader, req.base)

def remove_status(s):
    push_delete(s)
    favourites[:] = [f for f in favourites if f[1] != s["id"]]
    del statuses[s["id"]]

@route("DELETE", r"/api/v1/statuses/(\d+)")
def delete_status(req, sid):
    s = visible_status(req.reader, sid)
    if s["account"] != req.reader:
        raise ApiError(403, "This action is not allowed")
    for boost in [b for b in statuses.values() if b["reblog"] == sid]:
        remove_status(boost)
    remove_status(s)
    return {}

@route("POST", r"/api/v1/statuses/(\d+)/(favourite|unfavourite|reblog|unreblog)")
def status_action(req, sid, action):
    s = visible_status(req.reader, sid)
    s = statuses[s["reblog"]] if s["reblog"] else s
    me, key = req.reader, (req.reader, s["id"])
    if action == "favourite" and key not in favourites:
        favourites.append(key)
        notify("favourite", s["account"], me, s)
    elif action == "unfavourite" and key in favourites:
        favourites.remove(key)
    elif action == "reblog":
        if s["visibility"] not in ("public", "unlisted"):
            raise ApiError(403, "This action is not allowed")
        boost = boost_by(me, s["id"])
        if boost is None:
            boost = add_status(req, reblog=s["id"])
            notify("reblog", s["account"], me, s)
        return status_json(boost, me, req.base)
    elif action == "unreblog":
        boost = boost_by(me, s["id"])
        if boost is not None:
            remove_status(boost)
    return status_json(s, me, req.base)

@route("POST", r"/api/v1/media")
def upload_media(req):
    if "file" not in req.files:
        raise ApiError(422, "Validation failed: File can't be blank")
    filename, content_type, data = req.files["file"]
    ext = os.path.splitext(filename)[1].lower() or mimetypes.guess_extension(content_type) or ""
    if not content_type.startswith(("image/", "video/")):
        content_type = mimetypes.guess_type("file" + ext)[0] or "application/octet-stream"
    kind = content_type.split("/")[0]
    kind = kind if kind in ("image", "video") else "unknown"
    mid = next_id()
    media[mid] = {"owner": req.reader, "ext": ext, "type": kind, "data": data,
                  "content_type": content_type}
    return media_json(mid, req.base)

@route("GET", r"/media/(\d+)[^/]*", auth=False)
def get_media(req, mid):
    if mid not in media:
        raise not_found()
    return media[mid]["data"], media[mid]["content_type"]

@route("POST", r"/api/v1/accounts/(\d+)/(follow|unfollow|mute|block)")
def account_action(req, aid, action):
    me = req.reader
    if aid not in accounts:
        raise not_found()
    if aid == me:
        raise ApiError(403, "This action is not allowed")
    if action == "follow":
        if (me, aid) in blocks or (aid, me) in blocks:
            raise ApiError(403, "This action is not allowed")
        if (me, aid) not in follows:
            follows.add((me, aid))
            notify("follow", aid, me)
    elif action == "unfollow":
        follows.discard((me, aid))
    elif action == "mute":
        mutes.add((me, aid))
    else:
        blocks.add((me, aid))
        follows.discard((me, aid))
        follows.discard((aid, me))
    return relationship_json(me, aid)

@route("GET", r"/api/v1/search")
def search(req):
    q = field(req, "q").strip().lower()
    if not q:
        return {"accounts": [], "statuses": [], "hashtags": []}
    name = q.lstrip("@").split("@")[0]
    found_accounts = [aid for aid, a in accounts.items()
                      if not silenced(req.reader, aid)
                      and (name in a["username"].lower() or name in a["display_name"].lower())]
    tag = q.lstrip("#")
    used = sorted({t for s in statuses.values() for t in s["tags"]})
    found_statuses = newest_first(lambda s: not s["reblog"] and q in s["text"].lower()
                                  and shown(req.reader, s))
    return {"accounts": [account_json(a, req.base) for a in found_accounts][:LIMIT],
            "statuses": statuses_json(found_statuses, req.reader, req.base),
            "hashtags": [t for t in used if tag in t][:LIMIT]}

@route("GET", r"/avatars/(\d+)\.png", auth=False)
def avatar(req, aid):
    if aid not in accounts:
        raise not_found()
    return accounts[aid]["avatar"], "image/png"

@route("GET", r"/api/v1/streaming/(user|public/local|public)", stream=True)
def streaming(req, kind):
    st = {"kind": kind.replace("public/local", "public"), "account": req.reader,
          "base": req.base, "queue": queue.Queue()}
    with lock:
        streams.append(st)
    req.send_response(200)
    req.send_header("Content-Type", "text/event-stream")
    req.send_header("Cache-Control", "no-cache")
    req.end_headers()
    try:
        while True:
            try:
                text = st["queue"].get(timeout=15)
            except queue.Empty:
                text = ":thump\n\n"
            req.wfile.write(text.encode("utf-8"))
            req.wfile.flush()
    except OSError:
        pass
    finally:
        with lock:
            streams.remove(st)


# ---------------------------------------------------------------- HTTP

def parse_multipart(body, content_type):
    fields, files = {}, {}
    boundary = re.search(r'boundary="?([^";]+)"?', content_type)
    if not boundary:
        return fields, files
    for part in body.split(b"--" + boundary.group(1).encode())[1:]:
        if part.startswith(b"--"):
            break
        head, _, data = part.lstrip(b"\r\n").partition(b"\r\n\r\n")
        data = data[:-2] if data.endswith(b"\r\n") else data
        head = head.decode("utf-8", "replace")
        name = re.search(r'(?<!\w)name="?([^";\r\n]*)"?', head)
        filename = re.search(r'filename="?([^";\r\n]*)"?', head)
        ptype = re.search(r"(?i)content-type:\s*([^;\r\n]+)", head)
        if not name:
            continue
        if filename:
            files[name.group(1)] = (filename.group(1), ptype.group(1).strip() if ptype
                                    else "application/octet-stream", data)
        else:
            fields.setdefault(name.group(1), []).append(data.decode("utf-8", "replace"))
    return fields, files

class Handler(BaseHTTPRequestHandler):
    server_version = "MastodonStandIn/1.0"

    def do_GET(self):
        self.dispatch(self.command)

    do_POST = do_DELETE = do_GET

    def read_request(self):
        parts = urlsplit(self.path)
        self.host = self.headers.get("Host") or "127.0.0.1:%d" % self.server.server_port
        self.base = "http://" + self.host
        self.form = parse_qs(parts.query, keep_blank_values=True)
        self.files = {}
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        content_type = self.headers.get("Content-Type") or ""
        if content_type.startswith("multipart/form-data"):
            fields, self.files = parse_multipart(body, content_type)
        else:
            fields = parse_qs(body.decode("utf-8"), keep_blank_values=True)
        for key, values in fields.items():
            self.form.setdefault(key, []).extend(values)
        auth = self.headers.get("Authorization") or ""
        token = auth[7:].strip() if auth.lower().startswith("bearer ") else None
        self.reader, self.app = tokens.get(token, (None, None))
        return parts.path.rstrip("/") or "/"

    def dispatch(self, method):
        try:
            path = self.read_request()
            for verb, pattern, auth, stream, func in ROUTES:
                match = pattern.fullmatch(path)
                if verb != method or not match:
                    continue
                if auth and self.reader is None:
                    raise ApiError(401, "The access token is invalid")
                if stream:
                    return func(self, *match.groups())
                with lock:
                    result = func(self, *match.groups())
                return self.reply(200, result)
            raise ApiError(404, "Not found")
        except ApiError as e:
            self.reply(e.code, {"error": str(e)})
        except (ValueError, KeyError) as e:
            self.reply(400, {"error": "Bad request: %s" % e})

    def reply(self, code, result):
        if isinstance(result, tuple):
            data, content_type = result
        else:
            data = json.dumps(result).encode("utf-8")
            content_type = "application/json; charset=utf-8"
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


# ---------------------------------------------------------------- start

def avatar_png(aid):
    """A 32x32 PNG of one colour derived from the account id."""
    h = zlib.crc32(aid.encode())
    colour = bytes((64 + h % 160, 64 + (h >> 8) % 160, 64 + (h >> 16) % 160))
    rows = (b"\x00" + colour * 32) * 32

    def chunk(kind, data):
        crc = zlib.crc32(kind + data)
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", crc)
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", 32, 32, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(rows)) + chunk(b"IEND", b""))

def seed(path):
    with open(path, encoding="utf-8") as f:
        for entry in json.load(f):
            aid = next_id()
            note = entry.get("note", "")
            accounts[aid] = {"username": entry["username"], "email": entry["email"],
                             "password": entry["password"],
                             "display_name": entry.get("display_name", ""),
                             "note": "<p>%s</p>" % html.escape(note, quote=False),
                             "avatar": avatar_png(aid)}
            by_name[entry["username"].lower()] = aid

def main():
    parser = argparse.ArgumentParser(description="Stand-in Mastodon server for tests.")
    parser.add_argument("--port", type=int, default=3000)
    args = parser.parse_args()
    seed(os.path.join(HERE, "accounts.json"))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("Stand-in Mastodon server on http://127.0.0.1:%d" % args.port, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass

if __name__ == "__main__":
    main()
