#!/bin/bash
#Builds the site, serves a copy of src/ with its own Data.xml, and checks each visit through HTTP
cd "$(dirname "$0")"
dotnet build src -v q -nologo || exit 1
site=$(mktemp -d)
cp -r src/. "$site"
cat > "$site/App_Data/Data.xml" <<'XML'
<messages>
  <message to="&lt;b&gt;Ann&lt;/b&gt;" from="Carl">Hi <i>there</i> Ann</message>
</messages>
XML
./serve.sh "$site" > "$site/serve.log" 2>&1 &
trap 'kill $!; wait; rm -rf "$site"' EXIT
passed=0 failed=0
check()
{
    name=$1
    shift
    if "$@"
    then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        echo "FAIL: $name"
    fi
}
greetings()
{
    grep -o 'Hello from code' <<<"$1" | wc -l
}
url=http://127.0.0.1:8080/
for i in $(seq 60)
do
    [ "$(curl -s -o /dev/null -w '%{http_code}' ${url}missing.txt)" = 404 ] && break
    sleep 1
done
first=$(curl -s $url)
check "first visit shows the stored message, encoded" grep -qF '<div>&lt;b&gt;Ann&lt;/b&gt;</div><div>Carl</div><div>Hi there Ann</div>' <<<"$first"
check "first visit shows no greeting" [ "$(greetings "$first")" = 0 ]
second=$(curl -s $url)
check "second visit shows one greeting" [ "$(greetings "$second")" = 1 ]
post=$(curl -s -d __EVENTTARGET= ${url}Default.aspx)
check "postback shows two greetings" [ "$(greetings "$post")" = 2 ]
check "Data.xml holds one more message per visit" [ "$(grep -o '<message ' "$site/App_Data/Data.xml" | wc -l)" = 4 ]
echo "$passed passed, $failed failed"
[ $failed = 0 ]
