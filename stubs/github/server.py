#!/usr/bin/env python3
"""Stand-in for a GitHub Enterprise server, which cannot be had here.

It answers the REST calls that the program makes through Octokit (paths under /api/v3/), in the
JSON shapes of GitHub's API, and keeps each repository as a bare git repository, handing blobs,
trees, commits and refs to the git command. It binds 127.0.0.1 only.

    python3 server.py PORT DATA_DIR LOGIN TOKEN OWNER/NAME [OWNER/NAME ...]

Each repository that is missing under DATA_DIR is created with one commit on master.
"""
import base64
import json
import os
import re
import subprocess
import sys
import tempfile
import threading
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

if len(sys.argv) < 6:
    sys.exit("Usage: server.py PORT DATA_DIR LOGIN TOKEN OWNER/NAME [OWNER/NAME ...]")
PORT, DATA, LOGIN, TOKEN = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
BASE = "http://127.0.0.1:%d/api/v3/" % PORT
SIGNATURE = {"GIT_AUTHOR_NAME": LOGIN, "GIT_AUTHOR_EMAIL": LOGIN + "@localhost",
             "GIT_COMMITTER_NAME": LOGIN, "GIT_COMMITTER_EMAIL": LOGIN + "@localhost"}


class Failure(Exception):
    def __init__(self, status, message):
        super().__init__(message)
        self.status = status


def git(repo, *args, data=None, env=None):
    run = subprocess.run(["git", "--git-dir", repo, *args], input=data, capture_output=True,
                         env={**os.environ, **SIGNATURE, **(env or {})})
    if run.returncode != 0:
        raise Failure(422, run.stderr.decode().strip() or "git failed")
    return run.stdout.decode().strip()


def holds(repo, *args):
    return subprocess.run(["git", "--git-dir", repo, *args], capture_output=True).returncode == 0


def repository(owner, name):
    path = os.path.join(DATA, owner, name + ".git")
    if not os.path.isdir(path):
        raise Failure(404, "Not Found")
    return path


def create_repository(full_name):
    path = os.path.join(DATA, full_name + ".git")
    if os.path.isdir(path):
        return
    subprocess.run(["git", "init", "-q", "--bare", path], check=True)
    git(path, "symbolic-ref", "HEAD", "refs/heads/master")
    blob = git(path, "hash-object", "-w", "--stdin", data=("# " + full_name + "\n").encode())
    tree = git(path, "mktree", data=("100644 blob %s\tREADME.md\n" % blob).encode())
    git(path, "update-ref", "refs/heads/master", git(path, "commit-tree", tree, "-m", "Initial commit"))


def user_json(login):
    return {"login": login, "id": 1, "type": "User", "site_admin": False, "url": BASE + "users/" + login}


def ref_json(owner, name, ref, sha):
    url = BASE + "repos/%s/%s/git/" % (owner, name)
    return {"ref": ref, "node_id": ref, "url": url + ref,
            "object": {"type": "commit", "sha": sha, "url": url + "commits/" + sha}}


def commit_json(repo, owner, name, sha):
    if git(repo, "cat-file", "-t", sha) != "commit":
        raise Failure(404, "Not Found")
    header, _, message = git(repo, "cat-file", "commit", sha).partition("\n\n")
    fields = [line.split(" ", 1) for line in header.splitlines()]
    url = BASE + "repos/%s/%s/git/" % (owner, name)

    def person(text):
        person_name, email, when = re.match(r"(.*) <(.*)> (\d+) ", text).groups()
        date = datetime.fromtimestamp(int(when), timezone.utc).strftime("%Y-%m-%dT%H:%M:%SZ")
        return {"name": person_name, "email": email, "date": date}
    return {"sha": sha, "node_id": sha, "url": url + "commits/" + sha, "message": message,
            "tree": [{"sha": v, "url": url + "trees/" + v} for k, v in fields if k == "tree"][0],
            "parents": [{"sha": v, "url": url + "commits/" + v} for k, v in fields if k == "parent"],
            "author": [person(v) for k, v in fields if k == "author"][0],
            "committer": [person(v) for k, v in fields if k == "committer"][0]}


def tree_json(repo, owner, name, sha, recursive):
    url = BASE + "repos/%s/%s/git/" % (owner, name)
    items = []
    for line in git(repo, "ls-tree", "-l", *(["-r", "-t"] if recursive else []), sha).splitlines():
        info, path = line.split("\t", 1)
        mode, kind, item_sha, size = info.split()
        item = {"path": path, "mode": mode, "type": kind, "sha": item_sha,
                "url": url + ("blobs/" if kind == "blob" else "trees/") + item_sha}
        if kind == "blob":
            item["size"] = int(size)
        items.append(item)
    return {"sha": sha, "url": url + "trees/" + sha, "tree": items, "truncated": False}


def get_user(body):
    return 200, user_json(LOGIN)


def get_repos(body):
    repos = []
    for owner in sorted(os.listdir(DATA)):
        for entry in sorted(os.listdir(os.path.join(DATA, owner))):
            name = entry[:-len(".git")]
            repos.append({"id": len(repos) + 1, "node_id": owner + "/" + name, "name": name,
                          "full_name": owner + "/" + name, "owner": user_json(owner), "private": False,
                          "url": BASE + "repos/%s/%s" % (owner, name), "default_branch": "master"})
    return 200, repos


def get_ref(body, owner, name, ref):
    repo = repository(owner, name)
    ref = "refs/" + ref
    try:
        return 200, ref_json(owner, name, ref, git(repo, "rev-parse", "--verify", ref))
    except Failure:
        raise Failure(404, "Not Found")


def create_ref(body, owner, name):
    repo = repository(owner, name)
    if holds(repo, "rev-parse", "--verify", "-q", body["ref"]):
        raise Failure(422, "Reference already exists")
    git(repo, "update-ref", body["ref"], git(repo, "rev-parse", "--verify", body["sha"] + "^{commit}"))
    return 201, ref_json(owner, name, body["ref"], body["sha"])


def update_ref(body, owner, name, ref):
    repo = repository(owner, name)
    old = get_ref(body, owner, name, ref)[1]["object"]["sha"]
    if not body.get("force") and not holds(repo, "merge-base", "--is-ancestor", old, body["sha"]):
        raise Failure(422, "Update is not a fast forward")
    git(repo, "update-ref", "refs/" + ref, body["sha"])
    return 200, ref_json(owner, name, "refs/" + ref, body["sha"])


def get_commit(body, owner, name, sha):
    return 200, commit_json(repository(owner, name), owner, name, sha)


def create_commit(body, owner, name):
    repo = repository(owner, name)
    parents = [arg for parent in body.get("parents", []) for arg in ("-p", parent)]
    sha = git(repo, "commit-tree", body["tree"], *parents, "-m", body["message"])
    return 201, commit_json(repo, owner, name, sha)


def create_blob(body, owner, name):
    repo = repository(owner, name)
    content = body["content"]
    data = base64.b64decode(content) if body.get("encoding") == "base64" else content.encode()
    sha = git(repo, "hash-object", "-w", "--stdin", data=data)
    return 201, {"sha": sha, "url": BASE + "repos/%s/%s/git/blobs/%s" % (owner, name, sha)}


def create_tree(body, owner, name):
    """Builds the tree in an index of its own: the base tree, if any, then each item at its path."""
    repo = repository(owner, name)
    with tempfile.TemporaryDirectory() as folder:
        env = {"GIT_INDEX_FILE": os.path.join(folder, "index")}
        if body.get("base_tree"):
            git(repo, "read-tree", body["base_tree"], env=env)
        else:
            git(repo, "read-tree", "--empty", env=env)
        for item in body["tree"]:
            git(repo, "update-index", "--add", "--cacheinfo",
                "%s,%s,%s" % (item["mode"], item["sha"], item["path"]), env=env)
        sha = git(repo, "write-tree", env=env)
    return 201, tree_json(repo, owner, name, sha, False)


def get_tree(body, owner, name, sha, query):
    return 200, tree_json(repository(owner, name), owner, name, sha, "recursive=" in query)


REPO = r"/api/v3/repos/([^/]+)/([^/]+)/git/"
ROUTES = [("GET", r"/api/v3/user", get_user),
          ("GET", r"/api/v3/user/repos", get_repos),
          ("GET", REPO + r"refs/(.+)", get_ref),
          ("POST", REPO + r"refs", create_ref),
          ("PATCH", REPO + r"refs/(.+)", update_ref),
          ("GET", REPO + r"commits/([0-9a-f]{40})", get_commit),
          ("POST", REPO + r"commits", create_commit),
          ("POST", REPO + r"blobs", create_blob),
          ("POST", REPO + r"trees", create_tree),
          ("GET", REPO + r"trees/([0-9a-f]{40})", get_tree)]


class Handler(BaseHTTPRequestHandler):
    """Each connection has a thread of its own; the requests themselves run one at a time."""
    protocol_version = "HTTP/1.1"
    lock = threading.Lock()

    def handle_request(self):
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length) if length else b""
        url = urlsplit(self.path)
        try:
            self.lock.acquire()
            if self.headers.get("Authorization", "").split(" ")[-1] != TOKEN:
                raise Failure(401, "Bad credentials")
            for method, pattern, action in ROUTES:
                match = re.fullmatch(pattern, url.path)
                if method == self.command and match:
                    extra = (url.query,) if action is get_tree else ()
                    status, answer = action(json.loads(raw or b"{}"), *match.groups(), *extra)
                    break
            else:
                raise Failure(404, "Not Found")
        except Failure as failure:
            status, answer = failure.status, {"message": str(failure)}
        finally:
            self.lock.release()
        data = json.dumps(answer).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_GET = do_POST = do_PATCH = handle_request

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    for full_name in sys.argv[5:]:
        create_repository(full_name)
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
